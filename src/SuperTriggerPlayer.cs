/*
 * Defines the serializable data for trigger groups (input conditions and output actions) and
 * SuperTriggerPlayer, which carries out outputs. ExecuteOutputs walks a group's outputs in list
 * order and applies each one. Camera moves need a coroutine host, so Instance creates a single
 * persistent SuperTriggerPlayer on first use. Its coroutine moves an object to a target pose,
 * plays a clip and then gives the controls back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// One condition of a group; keyToPress is read only for PRESS_KEY, and objectCheck only for
/// OBJECT_ACTIVE, where a null object fails the check.
/// </summary>
[System.Serializable]
public class ActionInput{
	public enum ActionType{
        ENTER_TRIGGER,
        EXIT_TRIGGER,
        STAY_TRIGGER,
        OBJECT_ACTIVE,
		PRESS_KEY
    };
	
	public KeyCode keyToPress;
	public ActionType action;
	public GameObject objectCheck;
}

/// <summary>
/// One action of a group: targetObject serves most actions, textTarget serves SET_TEXT, audioClip
/// serves PLAY_SOUND, and animation, animationStartTarget and animationWarmupTime serve
/// ANIMATE_CAMERA.
/// </summary>
[System.Serializable]
public class ActionOutput{
    public enum ActionType{
        PLAY_SOUND,
        ENABLE_OBJECT,
        DISABLE_OBJECT,
        ENABLE_COMPONENT,
        DISABLE_COMPONENT,
        SET_TEXT,
        SINGLE_EXECUTION,
        ANIMATE_CAMERA,
        PLAY_ANIMATION
    };

    public float StartTime;
    public GameObject targetObject;
    public GameObject animationStartTarget;
    public float animationWarmupTime;
    public ActionType action;
    public string textTarget;
    public AnimationClip animation;
    public AudioClip audioClip;
}

/// <summary>
/// A named set of inputs that must all hold, and outputs that then run in list order.
/// </summary>
[System.Serializable]
public class TriggerGroup{
	public string GroupName;
	public List<ActionInput> actionInputs;
	public List<ActionOutput> actionOutputs;
}

public class SuperTriggerPlayer : MonoBehaviour{
    /// <summary>
    /// Set on the first call to Instance and reused afterwards.
    /// </summary>
    private static SuperTriggerPlayer _instance;

    public static SuperTriggerPlayer Instance(){
        if (_instance == null){
            GameObject go = new GameObject("SuperTriggerPlayer");
            // Keeping the host across scene loads lets its running coroutines finish after a level
            // change.
            DontDestroyOnLoad(go);
            _instance = go.AddComponent<SuperTriggerPlayer>();
        }
        return _instance;
    }

    public static bool ExecuteOutputs(List<ActionOutput> outputs){
        // Stays true unless a SINGLE_EXECUTION output appears; the outputs after it in the list
        // still run.
        bool  performExecutions = true;

        foreach (ActionOutput outputAction in outputs){
            switch (outputAction.action){
                case ActionOutput.ActionType.ENABLE_OBJECT:
                    // ENABLE_OBJECT, DISABLE_OBJECT and SET_TEXT skip silently when their target
                    // or TextMesh is absent.
                    if (outputAction.targetObject != null){
                        outputAction.targetObject.SetActive(true);
                    }
                    break;
                case ActionOutput.ActionType.DISABLE_OBJECT:
                    if (outputAction.targetObject != null){
                        outputAction.targetObject.SetActive(false);
                    }
                    break;
                case ActionOutput.ActionType.SET_TEXT:
                    if (outputAction.targetObject != null && outputAction.targetObject.GetComponent<TextMesh>() != null){
                        outputAction.targetObject.GetComponent<TextMesh>().text = outputAction.textTarget;
                    }
                    break;
                case ActionOutput.ActionType.PLAY_SOUND:
	                // Needs targetObject with an AudioSource; PlayOneShot lets repeated sounds
	                // overlap on the same source.
	                outputAction.targetObject.GetComponent<AudioSource>().PlayOneShot(outputAction.audioClip);
	                break;
                case ActionOutput.ActionType.ANIMATE_CAMERA:
                    // Runs on the persistent host, so the move continues after ExecuteOutputs
                    // returns; several ANIMATE_CAMERA outputs start coroutines that run side by
                    // side.
                    Instance().StartCoroutine(Instance().LerpObjectToTransformThenAnimate(
                        outputAction.targetObject, outputAction.animationStartTarget.transform,
                        outputAction.animation, outputAction.animationWarmupTime));
                    break;
                case ActionOutput.ActionType.PLAY_ANIMATION:
                    // The clip is registered under the fixed name tempAnimation and then played by
                    // that name.
                    outputAction.targetObject.animation.AddClip(outputAction.animation, "tempAnimation");
                    outputAction.targetObject.animation.Play("tempAnimation");
                    break;
                case ActionOutput.ActionType.SINGLE_EXECUTION:
                    performExecutions = false;
                    break;
            }
        }
        return performExecutions;
    }
    /// <summary>
    /// Disables obj's mouse look and movement, moves it to target over time seconds, plays ac,
    /// waits ac.length and then re-enables both; obj must carry MouseLook2, FirstPersonDrifter and
    /// Animation.
    /// </summary>
    public IEnumerator LerpObjectToTransformThenAnimate(GameObject obj, Transform target, AnimationClip ac, float time)
    {
        //disable player's controls
        obj.GetComponent<MouseLook2>().enabled = false;
        obj.GetComponent<FirstPersonDrifter>().enabled = false;

        var startTime = Time.time;
        float animationPercentage = 0;

        Vector3 startPosition = obj.transform.position;
        Quaternion startRotation = obj.transform.rotation;
        Debug.Log(startTime+time +" "+Time.time);
        // With a time of zero the loop never runs and obj keeps its pose before the clip plays.
        while (startTime + time > Time.time)
        {
            Debug.Log("lerping position");
            // Elapsed over duration: with time 2 and 0.5 s elapsed, obj is a quarter of the way to
            // target.
            animationPercentage = (Time.time - startTime) / time;
            obj.transform.position = Vector3.Lerp(startPosition, target.position, animationPercentage);
            obj.transform.rotation = Quaternion.Slerp(startRotation, target.rotation, animationPercentage);
            // Resumes after each frame renders, so the pose advances once per frame.
            yield return new WaitForEndOfFrame();
        }
        obj.GetComponent<Animation>().AddClip(ac, "tempAnimation");
        obj.GetComponent<Animation>().Play("tempAnimation");
        // Waiting the clip's length keeps the controls off until the animation finishes.
        yield return new WaitForSeconds(ac.length);
        //restore player's controls
        obj.GetComponent<MouseLook2>().enabled = true;
        obj.GetComponent<FirstPersonDrifter>().enabled = true;
    }
}
