/*
 * Spins its object about the local Z axis at Speed degrees per second, with Speed set to 15.5 in
 * Start.
 */
using UnityEngine;

public class TurnLight : MonoBehaviour {

	private float Speed;
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(new Vector3(0, 0, 1)*Speed*Time.deltaTime);
	}

	void RotateStep(){
        transform.Rotate(new Vector3(0, 0, 1) * Speed * Time.deltaTime);
	}

    void ResetSpeed()
    {
        Speed = 15.5f;
    }

    void Start()
    {
        Speed = 15.5f;
    }
}
