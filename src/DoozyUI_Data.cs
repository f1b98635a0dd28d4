/*
 * ScriptableObject asset that holds DoozyUI element and button names and their sounds; the
 * attribute adds it to the Unity Create menu under DoozyUI/Data.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu (fileName = "DoozyUI_Data", menuName = "DoozyUI/Data", order = 1)]
public class DoozyUI_Data : ScriptableObject {
	public List<DoozyUI.UIElement.ElementName> elementNames;
	public List<DoozyUI.UIAnimator.SoundDetails> elementSounds;
	public List<DoozyUI.UIButton.ButtonName> buttonNames;
	public List<DoozyUI.UIButton.ButtonSound> buttonSounds;
}
