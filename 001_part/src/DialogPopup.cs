using UnityEngine;

/// <summary>
/// The popup under DialogSystem: shows one message with the options of its type and reports the
/// chosen option back. The message is kept exactly as given, since dialogs are closed by text.
/// </summary>
public class DialogPopup : MonoBehaviour
{
	public TextMesh messageText;
	public TextMesh optionsText;

	private string currentMessage = string.Empty;
	private DialogSystem.dialogType currentType = DialogSystem.dialogType.DT_None;
	private bool inputEnabled = false;

	public void SetupDialogBox(string message, DialogSystem.dialogType type)
	{
		currentMessage = message;
		currentType = type;
		inputEnabled = HasOptions();
		if (messageText != null)
			messageText.text = message;
		if (optionsText != null)
			optionsText.text = type == DialogSystem.dialogType.DT_YesNo ? "Yes   No" : type == DialogSystem.dialogType.DT_Ok ? "OK" : type == DialogSystem.dialogType.DT_Cancel ? "Cancel" : string.Empty;
	}

	public void ClearDialogBox()
	{
		SetupDialogBox(string.Empty, DialogSystem.dialogType.DT_None);
	}

	public string GetCurrentMessage()
	{
		return currentMessage;
	}

	public void DisableDialogInput()
	{
		inputEnabled = false;
	}

	public void ReenableDialogInput()
	{
		inputEnabled = HasOptions();
	}

	/// <summary>
	/// Nothing moves the selection, so the first option answers: Yes for YesNo, Ok for Ok and Cancel.
	/// A dialog without options (DT_None) takes no input.
	/// </summary>
	public void OnDialogInputSelected()
	{
		if (!inputEnabled || !HasOptions())
			return;
		DialogSystem.Instance.ResolveMessageDialog(currentType == DialogSystem.dialogType.DT_YesNo ? DialogSystem.dialogResult.DR_Yes : DialogSystem.dialogResult.DR_Ok);
	}

	private bool HasOptions()
	{
		return currentType >= DialogSystem.dialogType.DT_YesNo && currentType <= DialogSystem.dialogType.DT_Cancel;
	}
}
