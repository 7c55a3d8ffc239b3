/*
 * Moves the player only in the GamePlay state: the first tap starts the run animation, each later
 * tap swaps the heading between +z and -x, and the score grows by the distance moved, shown as its
 * whole part.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    public Animator _animator;
    public Text _textScore;
    public float score;
    public int intscore;
    public bool firsttime;
    private float speed = 4;
    [SerializeField]
    private GameManger _gameManger;
    private Vector3 dirction;

    public void Start()
    {
        firsttime = true;
        DirctionAtZero();
    }

    void Update()
    {
        if (_gameManger.gameStates != "GamePlay") return;
        if (Input.GetMouseButtonDown(0))
        {
            // Later taps turn between ahead and left.
            if (firsttime) _animator.SetBool("start", true);
            else dirction = dirction.z > 0 ? new Vector3(-1, 0, 0) : new Vector3(0, 0, 1);
            firsttime = false;
        }
        // Until the first tap, the player stands still even in GamePlay.
        if (firsttime) return;
        float step = speed * Time.deltaTime;
        transform.position = transform.position + dirction * step;
        score += step;
        intscore = (int)score;
        _textScore.text = intscore.ToString();
    }

    public void DirctionAtZero()
    {
        dirction = new Vector3(0, 0, 1);
    }
}
