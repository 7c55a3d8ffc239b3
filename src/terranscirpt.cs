using UnityEngine;
using UnityEngine.UI;

public class terranscirpt : MonoBehaviour
{
    /// <summary>
    /// Must be set in the Inspector.
    /// </summary>
    public TerrainManger _terrainManger;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        print("hit with   " + other.gameObject.name);
        // Exact, case-sensitive tag match; any other object is only logged.
        if (other.gameObject.tag == "player")
        {
            print("tag with playr");
            _terrainManger.switchTile();
        }
    }
}
