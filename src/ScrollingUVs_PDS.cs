/*
 * Scrolls a texture by adding uvAnimationRate times the frame time to an offset each frame. It
 * applies that offset to the named texture of materials[materialIndex] only while the renderer is
 * enabled.
 */
using UnityEngine;

public class ScrollingUVs_PDS : MonoBehaviour
{
    public int materialIndex = 0;
    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);
    public string textureName = "_MainTex";

    Vector2 uvOffset = Vector2.zero;

    void LateUpdate()
    {
        uvOffset += (uvAnimationRate * Time.deltaTime);
        if (GetComponent<Renderer>().enabled)
        {
            GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(textureName, uvOffset);
        }
    }


}
