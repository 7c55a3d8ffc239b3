/*
 * Handles the menu buttons and cycles the camera background colour. Play, puse, reusme and retry
 * change which of the GameManger's four canvases is enabled, and set gameStates and the Player
 * animator flags. Play and retry finish their work in coroutines after a delay. retry also
 * rebuilds the tile path and resets the player's position and score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI ;

public class buttonScirpt : MonoBehaviour
{
    [SerializeField]
    private Player Player ; 
    [SerializeField]
    private GameManger _gameManger;
    [SerializeField]
    private FallowPlayerCame _camer ;
    [SerializeField]
    private tileManger _tileManger ; 
    public float hue;  
    public float dariction; 
    public float sat = 1;
    public float val = 5;
    public float speed = 0.05f;  
    public Color lerpedColor = Color.white; 

    // Update is called once per frame
    void Update()
    {
        // Hue rises by speed each frame and wraps to 0 once it reaches 1. With speed 0.05, one
        // full cycle takes about 20 frames, so how fast it cycles depends on the frame rate.
        if(hue < 1){ 
            hue +=  speed; 
        }else {
            hue = 0 ; 

        }
        // Requires a Camera component on this same GameObject.
        GetComponent<Camera>().backgroundColor = Color.HSVToRGB(hue ,sat ,val );  
        }

    private void Start() {
    }
    public void Play() 
    {
        // Starts canvas 0's animation; wait(1.2f) then swaps to canvas 2 once the animation has
        // had time to play.
        _gameManger._cancases[0].GetComponent<Animator>().SetFloat("speed" , 0.1f) ; 
        StartCoroutine(wait(1.2f)) ;  

    }
    public void retry () 
    {
        // Requires an object named Admanger in the scene, or Find returns null here.
        GameObject.Find("Admanger").GetComponent<Admanger>().loadfullad();  
        _gameManger._cancases[1].GetComponent<Animator>().SetBool("retry",true) ; 
        StartCoroutine(waitforretry());   
        GetComponent<AudioSource>().enabled = true ; 
    }
    public void puse () 
    {
        // While paused only canvas 3 is enabled; reusme switches back to canvas 2 alone.
        _gameManger.gameStates ="GamePause" ; 
        _gameManger._cancases[0].enabled = false ; 
        _gameManger._cancases[1].enabled = false ; 
        _gameManger._cancases[2].enabled = false ; 
        _gameManger._cancases[3].enabled = true ;
        Player._animator.SetBool("goback",true); 
        Player._animator.SetBool("start" , false); 

    }
    public void reusme()
    {
        _gameManger.gameStates ="GamePlay" ; 
        _gameManger._cancases[0].enabled = false ; 
        _gameManger._cancases[1].enabled = false ; 
        _gameManger._cancases[2].enabled = true ; 
        _gameManger._cancases[3].enabled = false ;
        Player._animator.SetBool("goback",false); 
        Player._animator.SetBool("start" , true); 
    }
    IEnumerator  wait(float sec) 
    {
        yield return new WaitForSeconds(sec);
        _gameManger._cancases[0].enabled = false ; 
        _gameManger._cancases[2].enabled = true ;  
        _gameManger.gameStates = "GamePlay";
    }

    IEnumerator waitforretry() 
    {
        yield return new WaitForSeconds(1f);
        // Player.Start is called directly to reinitialise the player before the fields below are
        // overridden.
        Player.Start();  
        Player._animator.SetBool("gameover" , true ); 
        Player.firsttime = false  ; 
        Player.gameObject.transform.position  = new Vector3(11.928f, 1.26f, -14.42f);
        Player.gameObject.transform.GetChild(0).transform.localRotation = Quaternion.identity ;  
        Player.DirctionAtZero() ; 
        _camer.enabled = true ;  
        Player.gameObject.transform.GetChild(0).transform.localPosition = new Vector3(0,0,0); 
        _gameManger._cancases[0].enabled = false ; 
        _gameManger._cancases[1].enabled = false ; 
        _gameManger._cancases[2].enabled = true ;   

        // Order matters: deleteall removes every spawned tile, setcurrent places a fresh starting
        // tile for switchtile to chain from, and Start spawns 30 tiles from it. Destroy takes
        // effect at the end of the frame, so the old tiles linger until then.
        _tileManger.deleteall();
        _tileManger.setcurrent();
        _tileManger.Start();

        _gameManger.gameStates = "GamePlay"; 
        Player._animator.SetBool("gameover" , false );
        Player._animator.SetBool("start" , false);  
        Player._animator.SetBool("goback",false);
        // The stored score and the displayed text are both reset to 0.
        Player.score = 0 ;  
        Player._textScore.text = "0";
        _gameManger._cancases[1].GetComponent<Animator>().SetBool("Gameover",false);
        _gameManger._cancases[1].GetComponent<Animator>().SetBool("retry",false) ; 


    }

    public void rateuse()
    {
        // Opens this app's store page, looked up by its bundle identifier.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
    }
    public void moreapps() 
    {
         Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
    }

     public void exit() 
     {  
         Application.Quit(); 
     }

    public void showleaderboard () {
        // Shows the leaderboard of whichever Social platform is active.
        Social.ShowLeaderboardUI();
    }
}
