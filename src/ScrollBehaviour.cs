/*
 * Scrolls one material's texture offset at uvAnimationRate units per second, for example (1, 0)
 * moves the offset by (0.5, 0) over half a second.
 */
using UnityEngine;

public class ScrollBehaviour : MonoBehaviour
{

    public int materialIndex;
    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);
    public string textureName = "_MainTex";

    private Vector2 uvOffset = Vector2.zero;

    void LateUpdate()
    {

        // The offset keeps accumulating while the renderer is disabled, so scrolling continues
        // from the advanced position once the renderer is enabled again.
        uvOffset += (uvAnimationRate * Time.deltaTime);

        if (GetComponent<Renderer>().enabled)
        {
            GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(textureName, uvOffset);
        }

    }
}
