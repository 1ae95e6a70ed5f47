using UnityEngine;

/// <summary>
/// On start, links this rope segment's joint to the parent's Rigidbody.
/// </summary>
public class Rope : MonoBehaviour
{
    void Start()
    {
        // Requires a CharacterJoint on this object and a Rigidbody on its parent.
        GetComponent<CharacterJoint>().connectedBody = transform.parent.GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
