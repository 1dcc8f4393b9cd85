using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class DropdownSample : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI text = null;

	// Dropdown without placeholder.
	[SerializeField]
	private TMP_Dropdown dropdownWithoutPlaceholder = null;

	// Dropdown with placeholder which is an empty option with "Select" text.
	[SerializeField]
	private TMP_Dropdown dropdownWithPlaceholder = null;

	public void OnButtonClick()
	{
		// Only the placeholder dropdown is checked; the error text shows just when its index is -1
		// or lower.
		text.text = dropdownWithPlaceholder.value > -1 ?
			"Selected values:\n" + dropdownWithoutPlaceholder.value.ToString() + " - " + dropdownWithPlaceholder.value.ToString() :
			"Error: Please make a selection";
	}
}
