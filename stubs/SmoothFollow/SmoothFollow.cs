// Stand-in for the SmoothFollow camera script: eases its object to a spot behind and above the target and looks at it.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance = 10f;
    public float height = 5f;
    public float damping = 3f;

    void LateUpdate()
    {
        if (target == null) return;
        Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
        transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
        transform.LookAt(target);
    }
}
