using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The market's level menu. The chosen level is kept in _ActiveLevel, which PayOutManager reads to
/// unlock the level after it.
/// </summary>
public class MarketManager : MonoBehaviour
{
    public static int _ActiveLevel;

    public void OnClickLevelBtn(int _Level)
    {
        _ActiveLevel = _Level;
        SceneManager.LoadScene("PayOutScene");
    }
}
