/*
 * Rotates a label through a list of game data keys, showing each for CycleIntervalSeconds. A named
 * coroutine advances the index, binds the label to that key and starts itself again after the
 * wait. isCycling lets OnEnable resume the loop, since Unity stops an object's coroutines when it
 * is deactivated.
 */
using System.Collections;
using System.Collections.Generic;
using BranoVex.Interface.Views;
using UnityEngine;

namespace BranoVex.Interface.Element.NGUI
{
    /// <summary>
    /// Cycle text to display. Called by Start Cycle Labels After Setup Keys.
    /// </summary>
    public sealed class NGUIElementLabelCycle : NGUIElementLabel, IElementLabelCycle
    {
        public float CycleIntervalSeconds;
        private int cycleIndex;
        private bool isCycling;
        private readonly List<GameDataKey> ListCycle = new List<GameDataKey>();
        private int cycleIndexLength { get { return ListCycle.Count - 1; } }
        
        protected override void Awake()
        {
            base.Awake();
        }

        private void OnEnable()
        {
            if (isCycling)
            {
                StartCoroutine("CoroutineCycleLabels");
            }
        }

        private void OnDisable()
        {
            StopCoroutine("CoroutineCycleLabels");
        }

        public void StartCyclingLabels()
        {
            isCycling = true;
            // Stopping first keeps a second call from running two loops at once.
            StopCoroutine("CoroutineCycleLabels");
            StartCoroutine("CoroutineCycleLabels");
        }

        private IEnumerator CoroutineCycleLabels()
        {
            // With no keys the text is left alone and the loop keeps waiting.
            if (ListCycle.Count > 0)
            {
                // Wraps at the last index: with 3 keys and the index starting at 0, passes show 1,
                // 2, 0, 1. If keys were removed and the index is now past the end, it also resets
                // to 0 here.
                cycleIndex = cycleIndex >= cycleIndexLength ? 0 : ++cycleIndex;
                SetGameDataText(ListCycle[cycleIndex]);
            }

            yield return new WaitForSeconds(CycleIntervalSeconds);
            StartCoroutine("CoroutineCycleLabels");
        }

        public void AddKey(GameDataKey key)
        {
            ListCycle.Add(key);
        }

        public void RemoveKey(GameDataKey key)
        {
            ListCycle.Remove(key);
        }
    }
}
