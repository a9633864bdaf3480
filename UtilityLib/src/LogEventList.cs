/*
 * Keeps LogEvent timers, found by name with a linear search. Add(string) restarts the first event
 * with that name, or creates a new one that is already running. AppendTime adds the time since
 * that start to the event's total, and GetTime reads the time since the last start. Unknown names
 * are ignored by AppendTime and give 0 from GetTime.
 */
using System.Collections;

namespace UtilityLib
{
    /// <summary>
    /// This class encapsulates a list of related timed events
    /// </summary>
    public class LogEventList : CollectionBase
    {

        public LogEventList() : base()
        {
        }

        public void Add(LogEvent logevent)
        {
            // Null is ignored, and no check for an existing name is made, so duplicates can be
            // added this way.
            if (logevent != null)
            {
                this.List.Add(logevent);
            }
        }

        public void Add(string sName)
        {
            bool bFound = false;
            LogEvent newEvent = null;

            for (int i = 0; i < this.Count && !bFound; ++i)
            {
                newEvent = (LogEvent)this.List[i];
                if (newEvent != null && newEvent.Name == sName)
                {
                    newEvent.AppendStart();
                    bFound = true;
                }
            }
            if (!bFound)
            {
                newEvent = new LogEvent(sName);
                this.List.Add(newEvent);
            }
        }

        public void AppendTime(string sName)
        {
            LogEvent tmpEvent = null;
            bool bFound = false;

            for (int i = 0; i < this.Count && !bFound; ++i)
            {
                tmpEvent = (LogEvent)this.List[i];
                if (tmpEvent != null && tmpEvent.Name == sName)
                {
                    tmpEvent.AppendStop();
                    bFound = true;
                }
            }
        }

        public float GetTime(string sName)
        {
            LogEvent tmpEvent = null;
            float retVal = 0f;

            // The loop runs until a nonzero time is found, so a match whose elapsed time is still
            // 0 lets the search continue past it.
            for (int i = 0; i < this.Count && retVal == 0; ++i)
            {
                tmpEvent = (LogEvent)this.List[i];
                if (tmpEvent != null && tmpEvent.Name == sName)
                {
                    retVal = tmpEvent.ElapsedTime;
                }
            }
            return retVal;
        }

		public LogEvent this[int index]
		{
            // An index out of range raises the collection's ArgumentOutOfRangeException.
            get	{ return (LogEvent)List[index]; }
		}

        public void RemoveEvent(string sName)
        {
            LogEvent tmpEvent = null;

            for (int i = 0; i < this.Count; ++i)
            {
                tmpEvent = (LogEvent)this.List[i];
                if (tmpEvent != null && tmpEvent.Name == sName)
                {
                    this.RemoveAt(i);
                }
            }
        }

    } // end of LogEventList class
}
