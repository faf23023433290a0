using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class oyundançık : MonoBehaviour
{

	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
	/// <summary>
	/// Public so a UI button can call it; Application.Quit has no effect inside the editor.
	/// </summary>
	public void quitGAME()
	{
		Application.Quit();
	}
}
