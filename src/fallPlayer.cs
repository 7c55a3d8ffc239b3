/*
 * Detects when the player falls off the tile path and runs the game-over sequence. When this
 * trigger leaves a "tile" collider, six downward raycasts around it check for ground. If all six
 * miss, it stops the music, spawns the scream prefab, saves a new best score and sets gameStates
 * to GameOver. One second later it switches to the game-over canvas and shows a full ad. Every
 * frame it also hides or shows the banner depending on whether play is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fallPlayer : MonoBehaviour
{
    public float distanc ; 
    [SerializeField]
    private GameObject _camera ; 
    [SerializeField]
    private GameObject parent ; 
    [SerializeField]
    private GameManger _gameManger ; 
    [SerializeField]
    private GameObject _scremmPerfabe ; 
    void Start()
    {
        print(gameObject.name);    
    }

    // Update is called once per frame
    void Update()
    {
        // Outside GamePlay (menu, pause, game over) the banner is shown; Find runs on every frame.
        if (_gameManger.gameStates =="GamePlay") 
        {
            GameObject.Find("Admanger").GetComponent<Admanger>().HideBaner();   
        }
        else 
        {
            GameObject.Find("Admanger").GetComponent<Admanger>().bannerSHOW(); 
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag =="tile") 

        {
            // The probes form a 3×2 grid: x offsets of -distanc, 0 and +distanc, at the current z
            // and at distanc ahead. For example, with distanc 1 at x 0, z 0, it probes x -1, 0 and
            // 1 at z 0 and at z 1.
            Vector3 right = new Vector3(transform.position.x + distanc  , transform.position.y, transform.position.z);
            Vector3 left = new Vector3(transform.position.x - distanc, transform.position.y, transform.position.z);
            Vector3 rightAhead = new Vector3(transform.position.x + distanc, transform.position.y, transform.position.z + distanc);
            Vector3 leftAhead = new Vector3(transform.position.x - distanc, transform.position.y, transform.position.z + distanc);
            Vector3 ahead = new Vector3(transform.position.x , transform.position.y, transform.position.z + distanc);
            Vector3 centre = new Vector3(transform.position.x , transform.position.y, transform.position.z );

            Ray R1 = new Ray(right, Vector3.down);
            Ray R2 = new Ray(centre, Vector3.down);
            Ray R3 = new Ray(left, Vector3.down);
            Ray R4 = new Ray(rightAhead, Vector3.down);
            Ray R5 = new Ray(ahead, Vector3.down); 
            Ray R6 = new Ray(leftAhead, Vector3.down); 
            // Death needs all six rays to miss; any single hit keeps the player alive. Raycast
            // without a max distance is unbounded, so a hit on any collider below counts, not only
            // a tile.
            if (!Physics.Raycast(R1, out _) && !Physics.Raycast(R2, out _) && !Physics.Raycast(R3, out _) && !Physics.Raycast(R4, out _) && !Physics.Raycast(R5, out _) && !Physics.Raycast(R6,out _))
            {
                _camera.GetComponent<AudioSource>().enabled = false ; 
                Instantiate(_scremmPerfabe);

                // GetInt returns 0 when no BestScore is stored, so the first positive score is
                // saved.
                if (parent.GetComponent<Player>().intscore > PlayerPrefs.GetInt("BestScore")) 
                {
                    PlayerPrefs.SetInt("BestScore" , parent.GetComponent<Player>().intscore); 

                }
                // The camera stops following so the player drops out of view.
                _camera.GetComponent<FallowPlayerCame>().enabled = false;
               parent.GetComponent<Player>()._animator.SetBool("gameover", true);
                _gameManger.gameStates = "GameOver";
                // The coroutine runs on its own while this block carries on, so the score texts
                // are filled in right away.
                StartCoroutine(delayonAnimation());
                _gameManger._your_score.text = "your score  " + parent.GetComponent<Player>().intscore.ToString();
                _gameManger._Best_score.text = "best score  " +  PlayerPrefs.GetInt("BestScore").ToString() ; 
              print("Player Dead");
                
            } 
        }
    }

    IEnumerator delayonAnimation()
    {
        // The one-second delay lets the gameover animation play before the canvases change.
        yield return new WaitForSeconds(1f);
        parent.GetComponent<Player>()._animator.SetBool("gameover", false);
        parent.GetComponent<Player>()._animator.SetBool("start", false);
        // Only canvas 1 stays enabled here; retry later clears its Gameover flag.
        _gameManger._cancases[1].enabled = true;
        _gameManger._cancases[2].enabled = false;
        _gameManger._cancases[0].enabled = false;
        _gameManger._cancases[3].enabled = false;
        _gameManger._cancases[1].GetComponent<Animator>().SetBool("Gameover", true);
        GameObject.Find("Admanger").GetComponent<Admanger>().fulladsSHow();
        GameObject.Find("Admanger").GetComponent<Admanger>().Destoryfullad() ; 
        
    }
 }
