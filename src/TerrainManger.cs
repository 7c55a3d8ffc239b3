/*
 * Leapfrogs two terrain pieces ahead of the player: each switchTile call moves the current piece
 * to an offset from the player, then a coroutine advances the index one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TerrainManger : MonoBehaviour
{
    public Player _player ;   
    public Transform [] terrain ; 
    public int currentTille;    
    void Start()
    { 
        currentTille = 1;     
    }
    void Update()
    {
        
    }

    public void switchTile() 
    {
       print("tilesithc");  
       terrain[currentTille].localPosition = new Vector3(_player.transform.position.x - 20 , terrain[currentTille].position.y ,_player.transform.position.z + 50 )  ;  
       StartCoroutine(waitsec()) ; 
    }
    IEnumerator waitsec()
    {
        yield return new WaitForSeconds(1);
        currentTille++;
        // currentTille starts at 1, so the index runs 1, 0, 1, 0 and only terrain[0] and
        // terrain[1] are ever moved.
        if (currentTille >1 )
        {
            currentTille = 0;
        }
    }
}
