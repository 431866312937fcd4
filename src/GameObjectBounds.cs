/*
 * Caches an object's renderer bounds and collision bounds. When the object has no collider, a
 * disabled BoxCollider sized from the renderer bounds is added, read for its bounds and then
 * destroyed. MaybeRecomputeBounds redoes both unless the cache is marked valid and the stored
 * renderer bounds' centre and size still equal the transform's position and lossy scale.
 */
using UnityEngine;

public class GameObjectBounds : MonoBehaviour
{
    private Bounds _rendererBounds;
    private Bounds _collisionBounds;
    
    private bool _referencePositionAndScaleAreValid = false;

    private enum BoundsType { renderer, collision };
    
    private void ComputeRendererBounds () {
        if(renderer)
            _rendererBounds = renderer.bounds;
        else
            Debug.LogWarning("No renderer attached to object " + name);

        _referencePositionAndScaleAreValid = true;        
    }
    
    private void ComputeCollisionBounds () {
        Collider collider = this.collider;
        // A Unity object converts to false when it is missing or destroyed, so this records
        // whether the object came with its own collider.
        bool hadCollider = collider;
        if (!collider){
            BoxCollider boxCollider = gameObject.AddComponent ("BoxCollider") as BoxCollider;
            boxCollider.enabled = false;
            collider = boxCollider;

            Bounds bounds = _rendererBounds;
            // The box takes its center and size in the object's own space.
            boxCollider.center = transform.InverseTransformPoint(bounds.center);
            // Dividing by lossyScale turns the world-space size back into local units; example:
            // renderer bounds 4 wide on an object scaled by 2 give a box 2 wide.
            boxCollider.size = new Vector3(bounds.size.x / transform.lossyScale.x, bounds.size.y / transform.lossyScale.y, bounds.size.z / transform.lossyScale.z);
        }
        _collisionBounds = collider.bounds;
        // Only a box added here is destroyed after its bounds are read; the object's own
        // collider stays.
        if (!hadCollider)
            Destroy (collider);

        _referencePositionAndScaleAreValid = true;
    }
    
    private void MaybeRecomputeBounds () {
        if (_referencePositionAndScaleAreValid
            && transform.position == _rendererBounds.center
            && transform.lossyScale == _rendererBounds.size)
            return;
        // Renderer bounds are computed first because ComputeCollisionBounds sizes its temporary
        // box from them.
        ComputeRendererBounds ();
        ComputeCollisionBounds ();
    }
}
