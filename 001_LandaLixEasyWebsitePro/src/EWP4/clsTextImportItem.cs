/*
 * Holds one imported text entry as a key, its data and two integer indexes, each a plain get/set
 * property over a private field with no checks.
 */
namespace LandaLix.EasyWebsitePro.EWP4
{
	public class clsTextImportItem
	{
        #region " - - - - - Private variables - - - - - "
        private string strKey;
		private string strData;
		private int intIndex;
		private int intSubIndex;
        #endregion

        #region " - - - - - Public functions / procedures - - - - - "
        /// <summary>
        /// Starts Key and Data as empty strings rather than null, and both indexes at -1.
        /// </summary>
        public clsTextImportItem()
		{
			Key = "";
			Data = "";
			Index = -1;
			Index2 = -1;
        }
        #endregion

        #region " - - - - - Properties - - - - - "
        public string Key
		{
			get
			{
				return strKey;
			}
			set
			{
				strKey = value;
			}
		}

		public string Data
		{
			get
			{
				return strData;
			}
			set
			{
				strData = value;
			}
		}

		public int Index
		{
			get
			{
				return intIndex;
			}
			set
			{
				intIndex = value;
			}
		}
		
		/// <summary>
		/// Index2 reads and writes the intSubIndex field.
		/// </summary>
		public int Index2
		{
			get
			{
				return intSubIndex;
			}
			set
			{
				intSubIndex = value;
			}
		}
        #endregion
    }
}
