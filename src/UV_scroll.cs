/*
 * Scrolls a material's texture each frame by adding rate times frame time to the offset. For
 * example, rate (1,0) shifts it one unit per second.
 */
using UnityEngine;

public class UV_scroll : MonoBehaviour
{
    public int materialIndex = 0;
    public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
    public string textureName = "_MainTex";

    Vector2 uvOffset = Vector2.zero;

    void LateUpdate()
    {
        uvOffset += (uvAnimationRate * Time.deltaTime);
        GetComponent<Renderer>().material.SetTextureOffset( textureName, uvOffset );
    }
}
