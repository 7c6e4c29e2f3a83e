/*
 * Casts a 2-unit ray forward each frame, and hitting a "bond"-tagged collider jumps the object 150
 * units along x. Animator root motion is replaced by a slide toward negative x.
 */
using UnityEngine;

public class Exampleclass2 : MonoBehaviour
{
    Ray ray; RaycastHit hit;

    void Update()
    {
        // Subtracting (0,-1,0) starts the ray one unit above the object.
        if (Physics.Raycast(transform.position - new Vector3(0, -1, 0), transform.forward, out hit, 2f))
        {
            if (hit.collider.tag == "bond")
            {
                transform.position = new Vector3(transform.position.x + 150, transform.position.y, transform.position.z);
            }

            Debug.DrawLine(transform.position - new Vector3(0, -1, 0), hit.point, Color.red);
        }
    }
    void OnAnimatorMove()
    {
        Animator animator = GetComponent<Animator>();
        if (animator)
        {
            Vector3 newPosition = transform.localPosition;
            // With speed 2 and a 0.02 s frame, the object moves 0.2 units toward negative x.
            newPosition.x -= animator.GetFloat("speed") * Time.deltaTime * 5f;
            transform.localPosition = newPosition;
        }
    }
}
