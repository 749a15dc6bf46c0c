// The climber; the climbing code sets IsFalling.
public class PlayerController {
	public bool IsFalling;
}
