using UnityEngine;

public class bullet : MonoBehaviour
{
    private GameObject target;
    public float speed;
    private Rigidbody2D BulletRB;


    // Start is called before the first frame update
    void Start()
    {
        BulletRB = GetComponent<Rigidbody2D>();
        target = GameObject.FindGameObjectWithTag("Player");

        // Aimed once at spawn, so the bullet does not home; speed sets its magnitude whatever the
        // distance.
        Vector2 moveDir = (target.transform.position - transform.position).normalized * speed;

        BulletRB.velocity = new Vector2(moveDir.x, moveDir.y);
        // Removed after 2 seconds whether or not it hits anything.
        Destroy(gameObject, 2f);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
