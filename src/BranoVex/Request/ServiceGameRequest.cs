/*
 * Keeps game requests in a dictionary keyed by a long id and steps through them with the cursor
 * loopIndex. Each Get method hands GetRequest an action that moves or resets the cursor, and
 * GetRequest then returns the entry at that position in the key enumeration order. Moving past
 * either end wraps around.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BranoVex.Game.Event;
using BranoVex.Network;
using BranoVex.EventDispatcher;

namespace BranoVex.Request
{
    public abstract class ServiceGameRequest
    {
        protected readonly IConnection connection;

        private readonly IGlobalEventDispatcher eventDispatcher;
        
        /// <summary>
        /// The params argument of SendGameInvitation has the same name, so inside that method the
        /// name means the argument array, not this field.
        /// </summary>
        protected readonly Dictionary<long, IGameRequest> gameRequests = new Dictionary<long, IGameRequest>();

        /// <summary>
        /// A position in the key enumeration order, not a key; it starts at 0.
        /// </summary>
        private int loopIndex;

        public ServiceGameRequest(IConnection connection, IGlobalEventDispatcher eventDispatcher)
        {
            this.connection = connection;
            this.eventDispatcher = eventDispatcher;
        }

        /// <summary>
        /// Test this before calling any getter, because with no requests every getter throws
        /// ArgumentOutOfRangeException from ElementAt.
        /// </summary>
        public bool HasRequests { get { return Count > 0; } }

        public int Count { get { return gameRequests.Count; } }

        public virtual void SendGameInvitation(params IGameRequest[] gameRequests)
        {
            if (gameRequests.Length > 0)
            {
            }
        }

        public void RespondToCurrentRequest(bool accept)
        {

        }

        public IGameRequest GetFirstRequest()
        {
            // Resets the cursor to the first position, whatever value it held before.
            return GetRequest(() => loopIndex = 0);
        }

        public IGameRequest GetNextRequest()
        {
            // Example with 3 requests: a cursor at 2 moves to 3, which reaches Count, so it wraps
            // to 0.
            return GetRequest(() => { if ((++loopIndex) >= gameRequests.Count) loopIndex = 0; ; });
        }

        public IGameRequest GetPreviousRequest()
        {
            // Example with 3 requests: a cursor at 0 moves to -1 and wraps to 2, which is Count -
            // 1.
            return GetRequest(() => { if ((--loopIndex) < 0) loopIndex = gameRequests.Count - 1; ; });
        }

        public IGameRequest GetCurrentOrNextRequest()
        {
            // Leaves the cursor unchanged unless removals have left it past the end. For example,
            // a cursor at 2 when Count drops to 2 resets to 0.
            return GetRequest(() => { if (loopIndex >= gameRequests.Count) loopIndex = 0; ; });
        }

        /// <summary>
        /// The action must run before the lookup, because GetRequestByIndex reads the loopIndex
        /// value the action has just set.
        /// </summary>
        private IGameRequest GetRequest(Action indexManipulation)
        {
            indexManipulation.Invoke();
            return GetRequestByIndex(loopIndex);
        }

        private IGameRequest GetRequestByIndex(int index)
        {
            // ElementAt walks the keys one by one and throws when the index is outside 0 to Count
            // - 1.
            return gameRequests[gameRequests.Keys.ElementAt(index)];
        }

        public void SendGameInvitationResponse(long friendId, bool accepted)
        {

        }
    }
}
