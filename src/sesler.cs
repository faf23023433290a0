/*
 * Holds deneme sound entries set in the inspector and caches the scene's karakter component in
 * Awake.
 */
using UnityEngine;

public class sesler : MonoBehaviour
{
	public deneme[] sounds;

	private karakter Thekarakter;
	
	void Awake()
	{

		foreach (var s in sounds)
		{
			
		}

		Thekarakter = FindObjectOfType<karakter>();
	}
	 
	 void Start()
	{
		
	}

	void Update()
	{
		
	}

	

}
