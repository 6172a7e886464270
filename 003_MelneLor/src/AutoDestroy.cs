/*
 * Plays every child particle system and then destroys its own GameObject after a delay. It starts
 * when SetDelTime is called, or once when isStart is set true.
 */
using UnityEngine;


    public class AutoDestroy : MonoBehaviour
    {
        public bool isStart = false;
        public float time = 2.0f;
        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
            if (isStart)
            {
                // The flag is cleared before scheduling, so one true value leads to one SetDelTime
                // call.
                isStart = false;
                SetDelTime(time);
            }
        }

        public void SetDelTime(float t)
        {
            ParticleSystem[] psArray = gameObject.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < psArray.Length; i++)
            {
                psArray[i].Play();
            }

            // Invoke finds the method by name, so renaming DestroySelf would stop the destroy.
            Invoke("DestroySelf", t);

        }
        public void DestroySelf()
        {
            GameObject.Destroy(gameObject);
        }
    }
