/*
 * Holds serialized references to the play, pass and hint buttons and the player's head, frame,
 * pass marker, name and coin objects; Start and Update are empty, so this class neither reads nor
 * changes them.
 */
using UnityEngine;
using UnityEngine.UI;

public class OwnBehavior : MonoBehaviour
{
    [SerializeField]
    private Button play;        
    [SerializeField]
    private Button pass;
    [SerializeField]
    private Button hint;
    [SerializeField]
    private GameObject head;   
    [SerializeField]
    private GameObject frame;   
    [SerializeField]
    private GameObject passActive;

    [SerializeField]
    private GameObject nameSelf;
    [SerializeField]
    private GameObject coin;

    void Start()
    {
    }

    void Update()
    {

    }
}
