/*
 * Banner that slides a text message in from x = 6 to 0, holds it for 5 seconds and slides it out
 * to -6, showing itself and its shadow only meanwhile. ShowMessage is static and goes through the
 * last instance whose Awake ran, so the scene needs a Marquee before it is called. _lock drops any
 * message asked for while one is still showing; the dropped one is lost, not queued.
 */
using UnityEngine;
using System.Collections;

public class Marquee : MonoBehaviour
{
    private static Marquee _instance;
    private GameObject _shadow;
    private bool _lock;
    
    void Awake()
    {
        _instance = this;
        // Found here so Start can hide the shadow along with the banner.
        _shadow = GameObject.Find("Marquee_Shadow");
    }
    
    void Start()
    {
        ((LocalizedAssetsObserver)FindObjectOfType(typeof(LocalizedAssetsObserver))).AddLocalizedAsset(GetComponent<LocalizedMaterialAsset>());

        renderer.enabled = false;
        _lock = false;
        _shadow.renderer.enabled = false;
    }
    
    private void EnableRenderer(bool enable)
    {
        renderer.enabled = enable;
        _shadow.renderer.enabled = enable;
    }
    
    public static void ShowMessage(string message)
    {
        _instance.StartShowMessage(message);
    }
    
    private void StartShowMessage(string message)
    {
        StartCoroutine(ShowMessageRoutine(message));
    }
    
    private IEnumerator ShowMessageRoutine(string message)
    {
        if(_lock)
            yield break;
        
        _lock = true;
        
        transform.position = new Vector3(6, transform.position.y, transform.position.z);
        
        foreach (Transform child in transform)
        {
            // Only children with a TextMesh get the message; other children are skipped.
            TextMesh textMesh = child.GetComponent("TextMesh") as TextMesh;
            if(textMesh != null)
                textMesh.text = message;
        }
        
        EnableRenderer(true);
        
        Vector3 currentPosition;
        Vector3 targetPosition;
        int numberOfFrames = 50;
        
        for (int i = 0; i < numberOfFrames; i++)
        {
            currentPosition = transform.position;
            targetPosition = new Vector3(0, currentPosition.y, currentPosition.z);
            // The lerp restarts each frame from the current position and the fraction reaches 1 at
            // i = 49, so the banner eases in and ends exactly at 0.
            transform.position = Vector3.Lerp(currentPosition, targetPosition, (float)i / (float)(numberOfFrames - 1));
            
            yield return new WaitForEndOfFrame();
        }
        
        yield return new WaitForSeconds (5);
        
        for (int i = 0; i < numberOfFrames; i++)
        {
            currentPosition = transform.position;
            targetPosition = new Vector3(-6, currentPosition.y, currentPosition.z);
            transform.position = Vector3.Lerp(currentPosition, targetPosition, (float)i / (float)(numberOfFrames - 1));
            
            yield return new WaitForEndOfFrame();
        }
        
        EnableRenderer(false);
        
        // Released only after the slide-out, so the next message can start from x = 6 with nothing
        // else on screen.
        _lock = false;
    }
}
