/*
 * Carries one progress report: a message, an overall progress value, and the position within a run
 * of tasks and within the current task's items. Deriving from CancelEventArgs adds a Cancel flag
 * that a handler can set. Each property simply gets or sets its private field, with no checks.
 */
using System;
using System.ComponentModel;

namespace Bramelor.Interconnect
{
    public class ProgressServiceEventArgs : CancelEventArgs
    {
        #region Private Custom Fields

        /// <summary>
        /// Stays null until a caller assigns Message, because it has no initializer.
        /// </summary>
        private string m_Message;
        /// <summary>
        /// Starts at zero and takes any int, so nothing keeps it within 0 to 100.
        /// </summary>
        private int m_Progress = 0;

        /// <summary>
        /// Paired with m_TaskCount; nothing keeps the current number at or below the count.
        /// </summary>
        private int m_TaskCurrentNumber = 0;        
        private int m_TaskCount = 0;

        /// <summary>
        /// Item-level pair for the current task, also unchecked against each other.
        /// </summary>
        private int m_TaskItemsCount = 0;
        private int m_TaskItemCurrentNumber = 0;

        #endregion
        
        #region Public Custom Properties

        public string Message
        {
            get { return m_Message; }
            set { m_Message = value; }
        }

        public int Progress
        {
            get { return m_Progress; }
            set { m_Progress = value; }
        }

        public int TaskCurrentNumber
        {
            get { return m_TaskCurrentNumber; }
            set { m_TaskCurrentNumber = value; }
        }       

        public int TaskCount
        {
            get { return m_TaskCount; }
            set { m_TaskCount = value; }
        }       

        public int TaskItemsCount 
        {
            get { return m_TaskItemsCount; }
            set { m_TaskItemsCount = value; }
        }

        public int TaskItemCurrentNumber 
        {
            get { return m_TaskItemCurrentNumber; }
            set { m_TaskItemCurrentNumber = value; }
        }

        #endregion  
    }  
}
