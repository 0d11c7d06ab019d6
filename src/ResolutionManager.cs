using UnityEngine;

/// <summary>
/// Marks the map and game scene objects whose PauseTab hands it to the settings page.
/// </summary>
public class ResolutionManager : MonoBehaviour
{
}
