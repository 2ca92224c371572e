/*
 * Holds, for one thread ID, two viewpoint texts labelled agree and against, the agree, against and
 * neutral tallies, and an expiry date. Each property only reads or writes its private field, with
 * no checks, so a count can be set to any int, negatives included.
 */
using System;
using QuanoMex.WebEngine;

namespace QuanoMex.quadeVia.Entities
{
    public class Polemize
    {
        private int threadID;
        private string agreeViewPoint;
        private string againstViewPoint;
        private int agreeCount;
        private int againstCount;
        private int neutralCount;
        /// <summary>
        /// Stays DateTime.MinValue until set, because no constructor assigns it.
        /// </summary>
        private DateTime expiresDate;

        public int ThreadID
        {
            get { return threadID; }
            set { threadID = value; }
        }

        public string AgreeViewPoint
        {
            get { return agreeViewPoint; }
            set { agreeViewPoint = value; }
        }

        public string AgainstViewPoint
        {
            get { return againstViewPoint; }
            set { againstViewPoint = value; }
        }

        public int AgreeCount
        {
            get { return agreeCount; }
            set { agreeCount = value; }
        }

        public int AgainstCount
        {
            get { return againstCount; }
            set { againstCount = value; }
        }

        public int NeutralCount
        {
            get { return neutralCount; }
            set { neutralCount = value; }
        }

        public DateTime ExpiresDate
        {
            get { return expiresDate; }
            set { expiresDate = value; }
        }
    }
}
