using UnityEngine;

// Attached to a label: the languageList ids of the texts the label is made of.
public class Language_StyleAttach : MonoBehaviour {
	public int[] text_IDs;
}
