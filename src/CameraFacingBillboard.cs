using UnityEngine;

/// <summary>
/// Turns the object to match the camera's orientation rather than look at its position, so labels
/// stay parallel to the screen.
/// </summary>
public class CameraFacingBillboard : MonoBehaviour
{
    public Camera m_Camera;

    void Start()
    {

        m_Camera = Camera.main;
    }
    void Update()
    {
        //Make the object face the camera at all time
        transform.LookAt(transform.position + m_Camera.transform.rotation * Vector3.forward, m_Camera.transform.rotation * Vector3.up);
    }
}
