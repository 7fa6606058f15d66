using UnityEngine;

public class HSVColor : MonoBehaviour
{
    private SpriteRenderer sprite;

    private void Awake() {
        sprite = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update () {
        // Hue runs 0 to 1 and back every two seconds, at full saturation and value.
        sprite.color = Color.HSVToRGB(Mathf.PingPong(Time.time, 1), 1, 1);
    }
}
