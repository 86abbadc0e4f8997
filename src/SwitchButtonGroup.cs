/*
 * A thin wrapper that forwards initialization, on/off calls and state reads to one SwitchButton.
 * It does nothing, and reports off, when no switch is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchButtonGroup : MonoBehaviour
{
    #region [Exposed Members]

    [SerializeField]
    private SwitchButton mainSwitch;

    #endregion

    public void Initialize()
    {
        if (mainSwitch != null)
        {
            mainSwitch.Initialize();
        }
    }

    public void ToggleSwitch()
    {
        // Toggling always animates, because it calls the on/off methods without forcing.
        if (IsOn() == true)
        {
            SwitchOff();
        }
        else
        {
            SwitchOn();
        }
    }

    /// <summary>
    /// isforce defaults to false, so callers get the animated switch unless they ask for an instant
    /// one.
    /// </summary>
    public void SwitchOn(bool isforce = false)
    {
        if (mainSwitch != null)
        {
            mainSwitch.SwitchOn(isforce);
        }
    }

    public void SwitchOff(bool isforce = false)
    {
        if (mainSwitch != null)
        {
            mainSwitch.SwitchOff(isforce);
        }
    }

    public bool IsOn()
    {
        if (mainSwitch != null)
        {
            return mainSwitch.IsTurnOn;
        }

        return false;
    }
}
