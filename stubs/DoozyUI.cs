// Stand-in for the DoozyUI kit (namespace DoozyUI), which can't be had here: game events sent by name
// to the behaviours that listen for them, UI elements shown and hidden by name, and the empty data
// types that DoozyUI_Data lists.
using System;
using UnityEngine;

namespace DoozyUI
{
    public static class UIManager
    {
        /// <summary>Calls OnSentGameEvent(gameEvent) at once on every live behaviour that has it.</summary>
        public static void SendGameEvent(string gameEvent)
        {
            Host.Broadcast("OnSentGameEvent", gameEvent);
        }

        public static void ShowUiElement(string elementName, string elementCategory)
        {
            SetShown(elementName, true);
        }

        public static void HideUiElement(string elementName)
        {
            SetShown(elementName, false);
        }

        static void SetShown(string elementName, bool shown)
        {
            foreach (UIElement element in Host.All<UIElement>())
            {
                if (element.elementName == elementName) element.gameObject.SetActive(shown);
            }
        }
    }

    public class UIElement : MonoBehaviour
    {
        public string elementName;
        public string elementCategory;

        [Serializable]
        public class ElementName
        {
        }
    }

    public class UIAnimator
    {
        [Serializable]
        public class SoundDetails
        {
        }
    }

    public class UIButton
    {
        [Serializable]
        public class ButtonName
        {
        }

        [Serializable]
        public class ButtonSound
        {
        }
    }
}
