/*
 * Holds per-thread question values: a reward and a reward count, an always-visible flag, an expiry
 * date, the best post ID, useful and unuseful tallies, and an int-to-int Rewards map. Each scalar
 * property reads or writes its private field with no checks, so values are stored exactly as
 * given.
 */
using System;
using QuanoMex.quadeVia.DataAccess;
using System.Collections.Generic;
using QuanoMex.WebEngine;

namespace QuanoMex.quadeVia.Entities
{
    public class Question
    {
        private int threadID;
        private int reward;
        /// <summary>
        /// Backing field of the RewardCount property, despite its different spelling.
        /// </summary>
        private int rewareCount;
        private bool alwaysEyeable;
        private DateTime expiresDate;
        private int bestPostID;
        private int usefulCount;
        private int unusefulCount;

        public int ThreadID
        {
            get { return threadID; }
            set { threadID = value; }
        }

        public int Reward
        {
            get { return reward; }
            set { reward = value; }
        }

        public int RewardCount
        {
            get { return rewareCount; }
            set { rewareCount = value; }
        }

        public bool AlwaysEyeable
        {
            get { return alwaysEyeable; }
            set { alwaysEyeable = value; }
        }

        public DateTime ExpiresDate
        {
            get { return expiresDate; }
            set { expiresDate = value; }
        }

        public int BestPostID
        {
            get { return bestPostID; }
            set { bestPostID = value; }
        }

        public int UsefulCount
        {
            get { return usefulCount; }
            set { usefulCount = value; }
        }

        public int UnusefulCount
        {
            get { return unusefulCount; }
            set { unusefulCount = value; }
        }

        /// <summary>
        /// Starts as an empty dictionary, so callers can add entries at once; the setter replaces
        /// the whole map and also accepts null.
        /// </summary>
        private Dictionary<int, int> rewards = new Dictionary<int, int>();
        public Dictionary<int, int> Rewards
        {
            get { return rewards; }
            set { rewards = value; }
        }
    }
}
