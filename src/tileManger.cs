/*
 * Builds the path by chaining tiles. Each switchtile call picks tile[0] or tile[1] at random,
 * places it at the matching child of the previous tile's first child, and makes it the current
 * tile. Start spawns 30 tiles, and setcurrent places a starting tile at a fixed position.
 */
using UnityEngine;

public class tileManger : MonoBehaviour
{
   [SerializeField]
   private GameObject[] tile ;
   [SerializeField]
    private  GameObject curenttile ;
    [SerializeField]
   private GameObject[] allTiles; 
   private int randam ;
    public void Start()
    {
        for (int i = 0; i < 30; i++)
        {
            spawntile(i);
        }
    }
    void Update()
    {
        
    }

    public void spawntile(int tilesnubmers)
    {
      switchtile(); 
    }

    public void setcurrent ()
    {
        curenttile  = Instantiate(tile[0], new Vector3(12.65f, 0, -9.5f), Quaternion.identity);
        curenttile.transform.SetParent(transform);
    }

    public void deleteall()
    {
        foreach (Transform child  in transform)
        {
            Destroy(child.gameObject);
        }
    }

    public void switchtile() 
    {
        // Integer Random.Range excludes the max, so randam is 0 or 1; it picks both the prefab and
        // the anchor.
        randam = Random.Range(0,2) ; 
        curenttile = Instantiate(tile[randam], curenttile.transform.GetChild(0).GetChild(randam).position, Quaternion.identity);
        curenttile.transform.SetParent(transform);
    }

}
