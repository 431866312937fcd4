/*
 * Builds a 16-by-3 quad mesh at runtime, adding its own MeshFilter and MeshRenderer, and textures
 * it with UVs running 0 to 5 across and 0 to 1 up, scaled 16 by 4.
 */
using UnityEngine;

public class ScrollingTexture : MonoBehaviour
{
    public Texture texture;
    protected MeshFilter meshFilter;
    protected MeshRenderer meshRenderer;
    
    void Start()
    {
        Mesh mesh = new Mesh();
        Vector3[] vertices = {
            new Vector3 (-8, 0, 0),
            new Vector3 (8, 0, 0),
            new Vector3 (8, 3, 0),
            new Vector3 (-8, 3, 0)
        };
        // Two triangles, 0-1-2 and 2-3-0, split the quad along its diagonal.
        int[] indices = {
            0, 1, 2,
            2, 3, 0
            
        };
        
        meshFilter = gameObject.AddComponent("MeshFilter") as MeshFilter;
        meshRenderer = gameObject.AddComponent("MeshRenderer") as MeshRenderer;
        meshRenderer.enabled = false;
        
        Vector2[] textureUV = 
        {
            new Vector2(0, 0),
            new Vector2(5, 0),
            new Vector2(5, 1),
            new Vector2(0, 1),
        };
        
        mesh.vertices = vertices;
        mesh.triangles = indices;
        mesh.uv = textureUV;
        meshFilter.mesh = mesh;
        
        meshRenderer.material.mainTexture = texture;
        // Scale multiplies the UVs: 5 × 16 gives 80 repeats across and 1 × 4 gives 4 up, which
        // tile only if the texture's wrap mode is Repeat.
        meshRenderer.material.mainTextureScale = new Vector2(16, 4);
        meshRenderer.material.mainTextureOffset = new Vector2(0, 0);
        
        renderer.enabled = true;
    }
    
    void Update()
    {
        meshRenderer.enabled = true;
    }
}
