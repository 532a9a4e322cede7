using UnityEngine;

/// <summary>
/// Records the tag of whatever this collider hits.
/// </summary>
public class laserColliderScript : MonoBehaviour
{
    /// <summary>
    /// Static, so all instances share it; the latest hit overwrites it.
    /// </summary>
    public static string tagNm;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        tagNm= coll.gameObject.tag;
    }
}
