/*
 * After a one-second wait on startup, loads the scene named "Splash" by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class SplashController : MonoBehaviour
{

	IEnumerator Start () {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene ("Splash");
    }
}
