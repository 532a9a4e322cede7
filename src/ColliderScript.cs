using UnityEngine;

public class ColliderScript : MonoBehaviour
{
    public static string tagName;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Stores the hit object's name, not its tag; a laser hit leaves the last value in place.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag != "laser")
        {
            tagName = coll.gameObject.name;
        }
    }
}
