/*
 * Measures time for one named event with Environment.TickCount. The constructor and AppendStart
 * mark a start, AppendStop adds the time since that mark to a running total, and both properties
 * report seconds.
 */
using System;

namespace UtilityLib
{
    /// <summary>
    /// This class encapsulates elapsed time for an event
    /// </summary>
    public class LogEvent
    {
        public LogEvent(string sName)
        {
            m_sName = sName;
            m_nTickCount = System.Environment.TickCount;
            m_nCumulativeTime = 0;
        }

		public string  Name
		{
            get { return m_sName; }
		}

		public void AppendStart()
		{
            m_nTickCount = System.Environment.TickCount;
		}

		public void AppendStop()
		{ 
            m_nCumulativeTime += System.Environment.TickCount - m_nTickCount;
		}

        public float CumulativeTime
        {
            // Milliseconds divided by 1000f, so 2500 ms reads as 2.5.
            get { return m_nCumulativeTime / 1000f; }
        }

        public float ElapsedTime
        {
            get
            {
                // Counts from the last start mark only; time already added by AppendStop is not
                // included.
                return (System.Environment.TickCount - m_nTickCount) / 1000f;
            }
        }
        private string m_sName; 
        private int m_nTickCount;
	    private int m_nCumulativeTime;


    } // end of LogEvent class
}
