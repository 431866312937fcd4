/*
 * Fades a one-pixel texture between clear and black by rewriting the alpha of its only pixel once
 * a frame. The texture is loaded from Resources in Start and held in a static field, so every
 * instance writes the same pixel. FadeIn goes from opaque to clear and FadeOut from clear to
 * opaque, each over DevConfig._fadeDurationInFrames + 1 frames. _inFadingLoop makes a fade started
 * on an instance while another runs there end at once; TransitionSpriteColor lerps the pixel
 * between two given colours without that guard.
 */
using UnityEngine;
using System.Collections;

public class FadeToBlack : MonoBehaviour
{
    private static Texture2D _texture;
    private bool _inFadingLoop = false;
    
    void Start()
    {
        _texture = Resources.Load("Textures/black_dot") as Texture2D;
    }
    
    public IEnumerator FadeIn() {
        // make sure we're not already fading in
        if (_inFadingLoop) 
            yield break;
        _inFadingLoop = true;
        
        int fadeDurationInFrames = DevConfig._fadeDurationInFrames;
        
        // change full black 
        _texture.SetPixel(0, 0, new Color(0f, 0f, 0f, 1));
        // Apply uploads the changed pixel to the GPU; SetPixel alone changes only the CPU-side
        // copy.
        _texture.Apply();
        
        //Fading In
        for(int i = fadeDurationInFrames; i >= 0; i--) {
            // Example: with 10 frames the alpha runs 1.0, 0.9 and so on down to 0.0, one step per
            // frame.
            Color guiColor = new Color(0f, 0f, 0f, i / (float)fadeDurationInFrames);
            _texture.SetPixel(0, 0, guiColor);
            _texture.Apply();
            
            yield return new WaitForEndOfFrame();
        } 
        
        _inFadingLoop = false;
    }

	
    public IEnumerator FadeOut() {
        // make sure we're not already fading out
        if (_inFadingLoop) 
            yield break;
        _inFadingLoop = true;
        
        int fadeDurationInFrames = DevConfig._fadeDurationInFrames;
        
        // change full transparent
        _texture.SetPixel(0, 0, new Color(0f, 0f, 0f, 0));
        _texture.Apply();
        
        // fade out
        for(int i = 0; i <= fadeDurationInFrames; i++) {
            // Mirror of FadeIn: with 10 frames the alpha climbs 0.0, 0.1 and so on up to 1.0,
            // ending fully black.
            Color guiColor = new Color(0f, 0f, 0f, i / (float)fadeDurationInFrames);
            _texture.SetPixel(0, 0, guiColor);
            _texture.Apply();
            
            yield return new WaitForEndOfFrame();
        }
        
        _inFadingLoop = false;
    }
    
    public IEnumerator TransitionSpriteColor(Color originalColor, Color targetColor, int steps) {
        // lerping
        for(int i = 0; i <= steps; i++) {
            // Reaches targetColor exactly on the last of steps + 1 frames, when i equals steps.
            _texture.SetPixel(0, 0, Color.Lerp(originalColor, targetColor, (float)i / (float)steps));
            _texture.Apply();
            yield return null;
        }
    }
}
