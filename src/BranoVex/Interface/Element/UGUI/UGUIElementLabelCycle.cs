/*
 * Cycles the label through a list of game data keys on a coroutine, showing the next key every
 * CycleIntervalSeconds through the key overload of SetGameDataText. The isCycling flag lets
 * OnEnable restart the coroutine after OnDisable stopped it.
 */
using System.Collections;
using System.Collections.Generic;
using BranoVex.Interface.Element.UGUI;
using BranoVex.Interface.Views;
using UnityEngine;

namespace BranoVex.Interface.Element.UGUI
{
    public class UGUIElementLabelCycle : UGUIElementLabel, IElementLabelCycle
    {
        private readonly List<GameDataKey> ListCycle = new List<GameDataKey>();
        public float CycleIntervalSeconds;
        private int cycleIndex;
        private Coroutine cycleRoutine;
        private bool isCycling;
        /// <summary>
        /// Index of the last key; it is -1 when the list is empty, a case the coroutine avoids by
        /// checking Count first.
        /// </summary>
        private int cycleIndexLength { get { return ListCycle.Count - 1; } }

        public void AddKey(GameDataKey key)
        {
            ListCycle.Add(key);
        }

        public void RemoveKey(GameDataKey key)
        {
            ListCycle.Remove(key);
        }
        public void StartCyclingLabels()
        {
            if (cycleRoutine != null)
            {
                StopCoroutine(cycleRoutine);
            }
            isCycling = true;
            cycleRoutine = StartCoroutine(CoroutineCycleLabels());
        }

        private IEnumerator CoroutineCycleLabels()
        {
            while (true)
            {
                if (ListCycle.Count > 0)
                {
                    // Advances before showing, so with three keys and cycleIndex 0 the order is 1,
                    // 2, 0, 1; an index left past the end by RemoveKey wraps to 0.
                    cycleIndex = cycleIndex >= cycleIndexLength ? 0 : ++cycleIndex;
                    SetGameDataText(ListCycle[cycleIndex]);
                }
                yield return new WaitForSeconds(CycleIntervalSeconds);
            }
        }

        void OnEnable()
        {
            if (isCycling && cycleRoutine == null)
            {
                cycleRoutine = StartCoroutine(CoroutineCycleLabels());
            }
        }

        void OnDisable()
        {
            if (cycleRoutine != null)
            {
                StopCoroutine(cycleRoutine);
                cycleRoutine = null;
            }
        }
    }
}
