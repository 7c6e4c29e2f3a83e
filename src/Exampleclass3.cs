using UnityEngine;

/// <summary>
/// Same as Exampleclass2, mirrored: root motion moves it toward +x and a "bond" hit jumps it 150
/// units back along -x.
/// </summary>
public class Exampleclass3 : MonoBehaviour
{
    Ray ray; RaycastHit hit;

    void Update()
    {
        if (Physics.Raycast(transform.position - new Vector3(0, -1, 0), transform.forward, out hit, 2f))
        {
            if (hit.collider.tag == "bond")
            {
                transform.position = new Vector3(transform.position.x - 150, transform.position.y, transform.position.z);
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
            newPosition.x += animator.GetFloat("speed") * Time.deltaTime * 5f;
            transform.localPosition = newPosition;
        }
    }
}
