using UnityEngine;

public class LookAtCameraBehaviour : MonoBehaviour
{

    void Start()
    {

    }

    /// <summary>
    /// Uses the object's own y, so it turns only about the vertical axis and never tilts.
    /// </summary>
    void Update()
    {

        //get the actual reference to the game camera
        if (Camera.main == null)
            return;

        //force the object to look at the camera     
        transform.LookAt(new Vector3(Camera.main.transform.position.x, transform.position.y, Camera.main.transform.position.z));

    }
}
