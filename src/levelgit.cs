/*
 * Loads the scene at the given build index when leveller is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelgit : MonoBehaviour
{
       void Start()
    {

    }

    void Update()
    {

    }
    public void leveller(int levelid)
    {
        Application.LoadLevel(levelid);
        
    }
}
