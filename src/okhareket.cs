/*
 * Arrow projectile. Start fires it right or left according to the player's LeftRight facing and
 * mirrors its sprite to match. The arrow is destroyed once can reaches zero or below.
 */
using UnityEngine;

public class okhareket : MonoBehaviour
{
    public Rigidbody2D rb;

    public float speed;

    public float can;

    // Start is called before the first frame update  
    private  void Start()
	{
		var Thekarakter = GameObject.FindGameObjectWithTag("Player").GetComponent<karakter>();
		if (Thekarakter.LeftRight)
		{
			rb.velocity = Vector2.right * speed;
		}
		else
		{
			rb.velocity = Vector2.right * -speed;
		}
		
		if (Thekarakter.LeftRight)
		{
			gameObject.transform.localScale = new Vector2(4, 4);
		}
		else if (Thekarakter.LeftRight == false)
		{
			gameObject.transform.localScale = new Vector2(-4, 4);
		}
		

    }

    // Update is called once per frame  
    void Update()
    {
		
		if (can <= 0)
        {
			
			Destroy(gameObject);
		}

	}
	private void OnTriggerEnter2D(Collider2D other)
	{
		
		// Enemy and ground contacts each cost 20. With can at 20, the first such contact removes
		// the arrow on the next Update.
		if (other.CompareTag("enemy"))
			{
				can -= 20;
			}
		if (other.CompareTag("ground"))
			{
				can -= 20;
			}
		}
	
}
