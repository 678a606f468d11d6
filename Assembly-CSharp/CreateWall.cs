/*
 * Hides the assigned wall object at Start; SpawnTheWall(true) shows it again and false hides it.
 */
using UnityEngine;

public class CreateWall : MonoBehaviour {

    public GameObject spawnWall;

    // Use this for initialization
    void Start() {

        spawnWall.gameObject.SetActive(false);

    }

    public void SpawnTheWall(bool yes)
    {
        if (yes)
        {
            spawnWall.gameObject.SetActive(true);
        }
        else
        {
            spawnWall.gameObject.SetActive(false);
        }
    }

}
