// The task of the current run, if any.
public class TaskData {
	public bool hasTask;
}
