using UnityEngine;

public class Framecount : MonoBehaviour {

    float deltaTime = 0.0f;

    [SerializeField]
    private int limitFPS;

    [SerializeField]
    private bool adjustFixedTimeStep;

    // Use this for initialization
    void Start () {
        Application.targetFrameRate = limitFPS;
        if (adjustFixedTimeStep) {
            Time.fixedDeltaTime = 1.0f / (limitFPS * 2f); //in case of framerate choppiness, adjust fixedDeltaTime
        }
    }

}
