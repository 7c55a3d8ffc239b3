/*
 * Keeps this object at the offset from the player that it had when Start ran.
 */
using UnityEngine;

public class FallowPlayerCame : MonoBehaviour
{
    [SerializeField]
    private Transform _player;
    private Vector3 offset;
    void Start()
    {
        offset = transform.position - _player.position;
    }

    void Update()
    {
        transform.position = _player.position + offset;
    }
}
