using UnityEngine;
using UnityEngine.UI;

public class GameManger : MonoBehaviour
{
    public string gameStates = "GameMenu";
    // 0 the menu, 1 game over, 2 playing, 3 paused.
    public Canvas[] _cancases;
    public Text _your_score;
    public Text _Best_score;
}
