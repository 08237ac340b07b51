using System;
using LandaLix.EasyWebsitePro.Project;
using LandaLix.EasyWebsitePro.Translation;
using LandaLix.EasyWebsitePro.Tools;

namespace LandaLix.EasyWebsitePro.Tools
{
    /// <summary>
    /// Provides the result to an FTP action
    /// </summary>
    public class clsFTPTaskResult : clsProjectItem
    {
        //Total bytes that the operation should write
        private long c_TotalBytes;

        //Total bytes written so far
        private long c_WrittenBytes;

        //Current action in operation
        private string c_CurrentAction;

        //Total bytes that the operation should write for the current file
        private long c_CurrentActionTotalBytes;

        //Bytes written so far for the current file
        private long c_CurrentActionWrittenBytes;

        //Determines whether the procedure is working or not
        private bool c_IsWorking = false;
        private string c_ErrorMessage;
        private string m_ErrorCode = "";

        //User Forced Interruption
        private bool c_UserInterrupted = false;
        private bool c_IsConnecting = false;

        /// <summary>
        /// Default constructor
        /// </summary>
        public clsFTPTaskResult()
        {
        }

        //Is the Task Working
        public bool IsWorking
        {
            get { return c_IsWorking; }
            set { c_IsWorking = value; }
        }

        /// <summary>
        /// Gets or sets the result error message.
        /// </summary>
        public string ErrorMessage
        {
            get { return c_ErrorMessage; }
            set { c_ErrorMessage = value; }
        }

        //User Forced Interruption
        public bool UserInterrupted
        {
            get { return c_UserInterrupted; }
            set { c_UserInterrupted = value; }
        }


        //Is the operation connecting
        public bool IsConnecting
        {
            // Setting this also raises the IsWorking notice, so bindings on either property
            // re-read.
            get { return c_IsConnecting; }
            set
            {
                c_IsConnecting = value;
                OnPropertyChanged("IsWorking");
                OnPropertyChanged("IsConnecting");
            }
        }

        /// <summary>
        /// Error code of the last FTP Exception
        /// </summary>
        public string ErrorCode
        {
            get { return m_ErrorCode; }
            set
            {
                m_ErrorCode = value;
                OnPropertyChanged("ErrorCodeState");
            }
        }


        //Current State
        public string CurrentActionState
        {
            get
            {
                string strResult = CurrentAction;

                // Byte counts are appended only once the current file's total is known. While that
                // total is zero and a connection is under way, the whole text, CurrentAction
                // included, is replaced by the translated connecting message.
                if (CurrentActionTotalBytes > 0)
                    strResult += "  " + ToDataVolume(CurrentActionWrittenBytes) + "/" +
                        ToDataVolume(CurrentActionTotalBytes) + ".";
                else if (c_IsConnecting)
                    strResult = Translator.GetRegTranslation("Connecting... ");

                return strResult;
            }
        }

        //Converts bytes to human readable data volume
        private string ToDataVolume(long Bytes)
        {
            // 1048576 is 1024 * 1024. For example, 1536 gives "1.5 KBytes", 5242880 gives "5.0
            // MBytes" and 900 gives "900 Bytes". The group separator follows the current culture.
            if (Bytes >= 1048576)
                return (Bytes / 1024.0 / 1024.0).ToString("#,##0.0") + " MBytes";
            else if (Bytes >= 1024)
                return (Bytes / 1024.0).ToString("#,##0.0") + " KBytes";
            else return Bytes.ToString() + " Bytes";
        }

        /// <summary>
        /// Gets the Percent completed from a scale of 0 - 100 for display purposes
        /// </summary>
        public double PercentCompleted
        {
            get
            {
                double dResult = 0;
                // Both counts must be positive, so a zero total never divides. For example, 512 of
                // 2048 bytes gives 25.0.
                if (c_WrittenBytes > 0 && c_TotalBytes > 0)
                {
                    dResult = c_WrittenBytes * 100.0 / c_TotalBytes;
                }
                return dResult;
            }
        }

        /// <summary>
        /// Gets the Percent completed from a scale of 0 - 100 for display purposes
        /// </summary>
        public string PercentCompletedString
        {
            get
            {
                // Always one decimal, e.g. 25 becomes "25.0%".
                double dResult = PercentCompleted;
                if (dResult == 0 && c_IsConnecting)
                {
                    return dResult.ToString("0.0") + "%";
                }
                else
                    return dResult.ToString("0.0") + "%";
            }
        }

        /// <summary>
        /// Resets state to a fresh state to restart an operation
        /// </summary>
        public void Reset()
        {
            // Also clears CurrentAction; use Reset(false) to keep the current label.
            Reset(true);
        }

        /// <summary>
        /// Resets state to a fresh state to restart an operation
        /// </summary>
        public void Reset(bool ClearCurAction)
        {
            // The counters go through their setters so each raises its notices. WrittenBytes = 0
            // leaves the connecting flag alone, hence the direct clear below, which raises no
            // notice of its own.
            TotalBytes = 0;
            WrittenBytes = 0;
            CurrentActionTotalBytes = 0;
            CurrentActionWrittenBytes = 0;
            c_IsConnecting = false;
            if (ClearCurAction) CurrentAction = "";
        }

        /// <summary>
        /// Total number of bytes in the whole operation
        /// </summary>
        public long TotalBytes
        {
            get { return c_TotalBytes; }
            set
            {
                c_TotalBytes = value;

                OnPropertyChanged("TotalBytesState");
                OnPropertyChanged("CurrentActionState");
                OnPropertyChanged("IsWorking");
            }
        }

        /// <summary>
        /// Write so far in the whole operation
        /// </summary>
        public long WrittenBytes
        {
            get { return c_WrittenBytes; }
            set
            {
                c_WrittenBytes = value;

                // The first positive byte count ends the connecting phase. The flag is cleared
                // directly, so no IsConnecting notice comes from here.
                if (value > 0)
                {
                    c_IsConnecting = false;
                }

                OnPropertyChanged("WrittenBytesState");
                OnPropertyChanged("CurrentActionState");
                OnPropertyChanged("IsWorking");
            }
        }

        /// <summary>
        /// Current file being copied etc.
        /// </summary>
        public string CurrentAction
        {
            get { return c_CurrentAction; }
            set
            {
                c_CurrentAction = value;
                OnPropertyChanged("CurrentFileState");
                OnPropertyChanged("IsConnecting");
            }
        }

        /// <summary>
        /// Total number of bytes for the current file
        /// </summary>
        public long CurrentActionTotalBytes
        {
            get { return c_CurrentActionTotalBytes; }
            set
            {
                c_CurrentActionTotalBytes = value;
                OnPropertyChanged("CurrentActionTotalBytesState");
                OnPropertyChanged("IsConnecting");
                OnPropertyChanged("IsWorking");
            }
        }

        /// <summary>
        /// Write so far in the current file
        /// </summary>
        public long CurrentActionWrittenBytes
        {
            get { return c_CurrentActionWrittenBytes; }
            set
            {
                c_CurrentActionWrittenBytes = value;
                // Per-file progress also ends the connecting phase; a zero leaves the flag as it
                // is.
                if (value > 0)
                {
                    c_IsConnecting = false;
                }

                OnPropertyChanged("CurrentActionWrittenBytesState");
                OnPropertyChanged("IsConnecting");
            }
        }
    }
}
