/*
 * Each frame, while active, parented and with a main character present, cancels the parent's local
 * rotation and shifts the child "arrow" sideways by the main character's x offset divided by
 * Divisor.
 */
using UnityEngine;

/// <summary>
/// 说明：2016-2-2
/// 本行线一直会朝向角色。为了不受UIPanel旋转影响，角度会进行相应的转换
/// </summary>
public class ArrowAlign : MonoBehaviour
{
    public int Divisor = 15;

    void Start()
    {

    }

    void Update()
    {
        if (gameObject == null) return;
        if (gameObject.transform.parent == null) return;
        if (!gameObject.activeSelf) return;

        var mainObj = CharacterManager.Single.GetMainObj();
        if (mainObj == null) return;

          gameObject.transform.localEulerAngles = -gameObject.transform.parent.transform.localEulerAngles;

        Transform _immediateTrs = this.gameObject.transform.Find("arrow");
        Vector3 pos1;
        // Example: main character at world x 30, this object at x 0 and Divisor 15 give the arrow
        // a local x of 2. Only x changes. A Divisor of 0 gives a float division by zero.
        pos1.x = ((mainObj.transform.position - gameObject.transform.position) / Divisor).x;
        pos1.y = _immediateTrs.localPosition.y;
        pos1.z = _immediateTrs.localPosition.z;
        _immediateTrs.localPosition = pos1;
    }
}
