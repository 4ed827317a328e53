using UnityEngine;

/// <summary>
/// On a GUI element: where the element shows on screen, in world space, for rewards of its type
/// to fly to.
/// </summary>
public class ConvertCanvasToWorldSpace : MonoBehaviour
{
    public TypeGUI typeGui;

    public Vector3 WorldPosition
    {
        get
        {
            return Camera.main.ScreenToWorldPoint(transform.position);
        }
    }
}
