using UnityEngine;
using System.Collections;

public class yokOlma : MonoBehaviour
{

    /// <summary>
    /// Removes its own GameObject 0.8 seconds of scaled time after it starts.
    /// </summary>
    IEnumerator Start()
    {

        yield return new WaitForSeconds(0.8f);

        Destroy(gameObject);
    }

}
