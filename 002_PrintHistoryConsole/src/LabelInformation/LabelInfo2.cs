/*
 * Parses a label format held in memory to pull out the printer summary and the details of each
 * field, then hands the same bytes to a native library whose handle is used to set field values
 * and create print jobs. The constructor runs the two parse steps in order over one BinaryReader:
 * retrieveLableInfo consumes the first top-level record, and retrieveFieldInfo treats each
 * following top-level record as one field block, counted into FieldCount and collected into
 * Fields. Both walk the same shape: a header whose first UInt16 seeds a position counter and whose
 * Int32 is the record's total length, then sub-records each prefixed by its own size and record
 * number. The native handle is created only after parsing succeeds, and the finalizer frees it.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace LabelInformation
{
    /// <summary>
    /// Summary description for LabelInformation.
    /// </summary>
    /// 

    #region format file layout
    /*
		==================================================
		|  Field		|  Length (byte)	|  Position  |
		|-------------------------------------------------
		|  RecordType	|  2				|  0  1		 |
		|  RecordNumber	|  2				|  2  3		 |
		|  RecordLength	|  2				|  4  5		 |
		|  RecordContents		      		   Position 6
		|				|  1				|  0 (start) |
		|				|  1				|  1         |
		|				|  30				|  2  3 ...31|---- type string masked to 31 character
		|				|  10				|  32 ... 41 |
		|				|  1				|  42        |
		|				|  1				|  43        |
		|				|  5				|  43 ... 47 |
		|				|  24				|  48 ...71  |
		|				|  7				|  72 ...78  |
		|				|  93				|  79 ...171 |
		|				|				    |            |
		|-------------------------------------------------
		|   Others			      		   Position 6
		|				|  1				|  0 (start) |
		|				|  1				|  1         |
		|				|  30				|  2  3 ...31|---- type string masked to 31 character
		|				|  10				|  32 ... 41 |
		|				|  1				|  42        |
		|				|  1				|  43        |
		|				|		                |            |
		|				|  1000				|  > 43      |
		|-------------------------------------------------
		Reference to HTMLHelp: 'Format File for EasyLABEL6.CHM'
	*/
    #endregion

    public class LabelInfo2
    {
        #region DLL Import

        private const uint CP_ACP = 0;  // default to ANSI code page
        private const uint CP_OEMCP = 1;// default to OEM code page
        private const uint CP_SYMBOL = 42;//SYMBOL translations
        private const uint CP_UTF7 = 65000;   //UTF-7 translation
        private const uint CP_UTF8 = 65001;   //UTF-8 translation
        private const uint CP_GB2312 = 936;   //GB2312
        private const uint CP_BIG5 = 950;     //BIG5
        private const uint CP_SHIFTJIS = 932; //Shift-JIS

        /// <summary>
        /// These native calls work on the handle from ByteArrayToFP; setFieldValue and CreateJob
        /// call them only while LabelFilePtr is non-zero, and lbfree releases the handle in the
        /// finalizer.
        /// </summary>
        [DllImport("tsilbprv.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetFieldValue(IntPtr fp, byte[] FieldName, byte[] FieldValue);

        [DllImport("sqlreport.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ByteArrayToFP(byte[] labelBA, int len);
        
        [DllImport("LabelMan.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void lbfree(IntPtr fp);

        [DllImport("tsilbprv.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int TCreateJob(IntPtr fp, byte[] desc, byte[] prtname, int count, int bsize, byte[] formatname);

        /// <summary>
        /// setFieldValue calls this twice: once with a null buffer and size 0 to learn the byte
        /// count, then again to fill the buffer it allocated.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern Int32 WideCharToMultiByte(UInt32 CodePage, UInt32 dwFlags,
            [MarshalAs(UnmanagedType.LPWStr)] string lpWideCharStr, int cchWideChar,
            [MarshalAs(UnmanagedType.LPArray)]
            byte[] lpMultiByteStr, Int32 cbMultiByte, IntPtr lpDefaultChar,
            IntPtr lpUsedDefaultChar);

        #endregion

        /// <summary>
        /// Shared by the two retrieve methods, which must run in constructor order because each
        /// reads on from where the previous one stopped; the constructor closes it in its finally
        /// block, so neither can be called again afterwards.
        /// </summary>
        private BinaryReader m_binReader;

        /// <summary>
        /// Record numbers compared against the second UInt16 of each sub-record in the switch
        /// statements; sub-records with any other number are still read in full and skipped.
        /// </summary>
        private const UInt16 FID_SUBF = 2;     // format file
        private const UInt16 FID_SUMMARY = 100;   // Printer Section
        private const UInt16 FID_MODELNAME = 110;
        private const UInt16 FID_DEFAULTPRINTER = 111;
        private const UInt16 FID_DESCRIPTION = 101;
        private const UInt16 FID_FIELDCOM = 200;     //Field Block
        private const UInt16 FID_NAME = 205;
        private const UInt16 FID_PROMPT1 = 210;
        private const UInt16 FID_PROMPT2 = 211;
        private const UInt16 FID_PROMPT3 = 212;
        private const UInt16 FID_DBASEKEY1 = 230;
        private const UInt16 FID_DBASEKEY2 = 231;
        private const UInt16 FID_DBASEKEY3 = 232;
        private const UInt16 FID_COMMENT = 206;

        /// <summary>
        /// Running total of the top-level record lengths read so far; retrieveFieldInfo stops once
        /// it equals the stream length.
        /// </summary>
        private int m_bytesReadFromFMTFile;

        /// <summary>
        /// These stay null unless a summary sub-record is read; the vendor code also stays null
        /// when its byte is zero.
        /// </summary>
        private string m_prtFamilyCode;
        private string m_prtModel;
        private string m_prtVenderCode;

        /// <summary>
        /// Lable File Pointer
        /// </summary>
        public IntPtr LabelFilePtr;

        #region EasyLABELInfo properties

        private string m_lableFile = "";
        public string LableFile
        {
            get { return m_lableFile; }
            set { m_lableFile = value; }
        }

        private string m_defaultPrinter = "";
        public string DefaultPrinter
        {
            get { return m_defaultPrinter; }
            set { m_defaultPrinter = value; }
        }

        private string m_description = "";
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        private string m_printerModel = "";
        public string PrinterModel
        {
            get { return m_printerModel; }
            set { m_printerModel = value; }
        }

        private string m_printerModelName = "";
        public string PrinterModelName
        {
            get { return m_printerModelName; }
            set { m_printerModelName = value; }
        }

        /// <summary>
        /// Incremented once per field block in retrieveFieldInfo and then used as the size of
        /// Fields, so the count and the array agree after construction.
        /// </summary>
        private short m_fieldCount;
        public short FieldCount
        {
            get { return m_fieldCount; }
            set { m_fieldCount = value; }
        }

        private FieldInfo[] m_fields;
        public FieldInfo[] Fields
        {
            get { return m_fields; }
            set { m_fields = value; }
        }

        public string PrtFamilyCode
        {
            get { return m_prtFamilyCode; }
            set { m_prtFamilyCode = value; }
        }

        public string PrtModel
        {
            get { return m_prtModel; }
            set { m_prtModel = value; }
        }

        public string PrtVenderCode
        {
            get { return m_prtVenderCode; }
            set { m_prtVenderCode = value; }
        }
        #endregion

        public LabelInfo2()
            : this(null)
        {
        }
        /// <summary>
        /// Passes in the contents of a label format, then retrieves label and field information from it.
        /// </summary>
        /// <param name="labelByteArray"></param>

        public LabelInfo2(byte[] labelByteArray)
        {
            try
            {
                // Parsing reads the caller's array through this stream; any failure, including the
                // empty-input case below, is rethrown wrapped with the message "EASYLABEL format:
                // ".
                System.IO.MemoryStream stream = new System.IO.MemoryStream(labelByteArray);

                m_binReader = new BinaryReader(stream);
                // A zero-length array has no header to read, so it is rejected before either parse
                // step touches the reader.
                if (m_binReader.BaseStream.Length <= 0)
                {
                    m_binReader.Close();
                    throw new Exception("Format File is empty!");
                }

                // Order matters: retrieveLableInfo must consume the first record so that
                // retrieveFieldInfo starts on the first field block.
                retrieveLableInfo();

                retrieveFieldInfo();
            }
            catch (Exception e)
            {
                throw new Exception("EASYLABEL format: ", e);
            }
            finally
            {
                // Runs on success and failure alike, so the reader never outlives the constructor.
                if (m_binReader != null)
                {
                    m_binReader.Close();
                }
            }

            try
            {
                // Reached only if parsing succeeded, so a format that fails to parse never gets a
                // native handle; the whole array and its length go to the native parser.
                LabelFilePtr = ByteArrayToFP(labelByteArray, labelByteArray.Length);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        ~LabelInfo2()
        {
            // If construction threw before ByteArrayToFP returned, LabelFilePtr is still zero and
            // nothing is freed.
            if (LabelFilePtr != IntPtr.Zero)
            {
                lbfree(LabelFilePtr);
            }
        }

        public void setFieldValue(string FieldName, string FieldValue)
        {
            // A null name or value is ignored without error, and so is a call made when no native
            // handle exists.
            if (FieldName == null || FieldValue == null) return;

            // A failed conversion or native call is passed on to the caller.
            try
            {
                if (LabelFilePtr != IntPtr.Zero)
                {                   
                    //Convert FieldValue
                    int i = 0;
                    byte[] FValueByte = null;
                    // The first call passes a null buffer and size 0, so it only returns the
                    // number of UTF-8 bytes needed; for example "Größe" needs 7 (G, r and e one
                    // byte each, ö and ß two each).
                    i = WideCharToMultiByte(CP_UTF8, 0, FieldValue, FieldValue.Length, null, 0, IntPtr.Zero, IntPtr.Zero);
                    // The two extra bytes beyond the converted length stay zero, so the native
                    // side sees a terminated value; with cchWideChar set to the string length
                    // rather than -1, the conversion writes no terminator itself. An empty value
                    // leaves a buffer of just two zero bytes.
                    FValueByte = new byte[i + 2];
                    i = WideCharToMultiByte(CP_UTF8, 0, FieldValue, FieldValue.Length, FValueByte, i, IntPtr.Zero, IntPtr.Zero);

                    //Convert name and set value                    
                    SetFieldValue(LabelFilePtr, UtilityClass.Utility.ConvertToByteArray(FieldName), FValueByte);
                }
            }                 
            catch (System.Exception)
            {
                throw;
            }
        }

        public int CreateJob(string Desc, string PrinterName, int count, int BatchSize, string FormatName)
        {
            // Returns 0 without calling native code when there is no printer name or no handle;
            // otherwise the result is whatever TCreateJob returns.
            if (PrinterName == null) return 0;

            if (LabelFilePtr != IntPtr.Zero)
            {
                return TCreateJob(LabelFilePtr,
                                                    UtilityClass.Utility.ConvertToByteArray(Desc),
                                                    UtilityClass.Utility.ConvertToByteArray(PrinterName),
                                                    count,
                                                    BatchSize,
                                                    UtilityClass.Utility.ConvertToByteArray(FormatName));
            }
            return 0;
        }

        #region Retrieve label version, printer beginning with byte 6, which is the type of FID_SUBF(label format)

        private void retrieveLableInfo()
        {
            // The top-level header is read as two UInt16s and an Int32, eight bytes in all; the
            // first UInt16 becomes the starting position and the Int32 the total length that the
            // sub-records must fill.
            UInt16 recordType = m_binReader.ReadUInt16();
            UInt16 recordNum = m_binReader.ReadUInt16();
            Int32 recordLen = m_binReader.ReadInt32();

            int fileCrrPosition = recordType;         // Byte 6 - The RecordType is 2 bytes posotion 0 - 1, 
            // The 4 bytes of RecordNum and RecordLength is poisiton 2 - 5, so the posotion is 6

            m_bytesReadFromFMTFile += recordLen;

            // Each sub-record starts with its own total size, header included, and a record
            // number, and its content is that size minus 4. Worked example: a first header UInt16
            // of 8 and a recordLen of 40, followed by sub-records of 12 and 20 bytes, gives
            // positions 20 and then 40, which ends the loop. The sizes must add up exactly,
            // because the loop stops only on equality.
            do
            {
                recordType = m_binReader.ReadUInt16();
                recordNum = m_binReader.ReadUInt16();
                fileCrrPosition += recordType;
                int subSize;

                byte[] Contents = m_binReader.ReadBytes(recordType - 4);
                // Strings use one byte fewer than the content, which drops its last byte: a
                // sub-record of size 15 reads 11 content bytes and converts the first 10.
                subSize = recordType - 5;

                switch (recordNum)                      // check for record numbers
                {
                    case FID_DEFAULTPRINTER:
                        // Converted as ASCII, so any byte above 127 comes out as '?'.
                        m_defaultPrinter = System.Text.Encoding.ASCII.GetString(Contents, 0, subSize);
                        break;
                    case FID_MODELNAME:
                        m_printerModel = System.Text.Encoding.ASCII.GetString(Contents, 0, subSize);
                        break;
                    case FID_DESCRIPTION:
                        m_description = System.Text.Encoding.ASCII.GetString(Contents, 0, subSize);
                        break;
                    case FID_SUMMARY:
                        // These offsets index the content after the 4-byte sub-record header, and
                        // each code is a single ASCII character.
                        m_prtFamilyCode = System.Text.Encoding.ASCII.GetString(Contents, 35, 1);
                        m_prtModel = System.Text.Encoding.ASCII.GetString(Contents, 36, 1);

                        // A zero byte means no vendor code, and m_prtVenderCode keeps its previous
                        // value.
                        if (Contents[91] != 0)
                            m_prtVenderCode = System.Text.Encoding.ASCII.GetString(Contents, 91, 1);
                        break;
                }
            }
            while (fileCrrPosition != recordLen);         // record length not equal to the position for read
        }

        #endregion

        #region retrieve label, printer information beginning with byte 6, which is the type of FID_SUBF(label format)

        private void retrieveFieldInfo()
        {
            UInt16 recordType;
            UInt16 recordNum;
            int recordLen;
            int fileCrrPosition;
            int subSize;

            ArrayList fieldList = new ArrayList();

            while (true)
            {
                // The block loop ends when the summed top-level lengths reach the stream length or
                // when a header starts with 0.
                if (m_bytesReadFromFMTFile == m_binReader.BaseStream.Length)
                {
                    break;
                }

                try
                {
                    recordType = m_binReader.ReadUInt16();
                    if (recordType == 0)
                    {
                        break;
                    }
                    recordNum = m_binReader.ReadUInt16();
                    recordLen = m_binReader.ReadInt32();
                    // Added before the block is walked, so the end check on the next pass already
                    // counts this block.
                    m_bytesReadFromFMTFile += recordLen;
                }
                catch (Exception exp)
                {
                    throw exp;
                }

                // A FieldInfo is created and counted for every block header read, even if none of
                // its sub-records is recognised.
                FieldInfo fieldInfo = new FieldInfo();
                m_fieldCount++;

                // Same walk as in retrieveLableInfo: the first header UInt16 seeds the position,
                // and sub-record sizes are added until they equal recordLen.
                fileCrrPosition = recordType;             // Byte 6 - The beginning of a field block

                do
                {
                    recordType = m_binReader.ReadUInt16();
                    recordNum = m_binReader.ReadUInt16();
                    fileCrrPosition += recordType;
                    byte[] Contents = m_binReader.ReadBytes(recordType - 4);
                    subSize = recordType - 5;

                    switch (recordNum)                      // check for record numbers
                    {
                        case FID_FIELDCOM:
                            fieldInfo.Type = System.Text.Encoding.ASCII.GetString(Contents, 0, 1);
                            // Integer division of the raw byte: 6 gives 3, and 7 also gives 3.
                            fieldInfo.PromptOrder = (short)((Convert.ToUInt16(Contents[42])) / 2);       //Divied by two, type field , no use
                            // Any non-zero byte counts as disabled.
                            fieldInfo.Disabled = System.Convert.ToBoolean(Contents[46]);
                            fieldInfo.Source = Encoding.ASCII.GetString(Contents, 53, 1);
                            // The source letter decides where the 16-bit little-endian maximum
                            // length sits: bytes 34–35 for "M", 22–23 for "W", and 0 for any other
                            // source. For example, bytes 0x2C and 0x01 give 44 + 256 = 300; pairs
                            // worth 32768 or more wrap negative in the short cast.
                            if (fieldInfo.Source == "M")
                            {
                                fieldInfo.MaxFieldLength = (short)(Contents[34] + Contents[35] * 256);
                            }
                            else if (fieldInfo.Source == "W")
                            {
                                fieldInfo.MaxFieldLength = (short)(Contents[22] + Contents[23] * 256);
                            }
                            else
                            {
                                fieldInfo.MaxFieldLength = 0;
                            }
                            break;
                        case FID_PROMPT1:
                            fieldInfo.PromptLine1 = System.Text.Encoding.ASCII.GetString(Contents, 0, subSize);
                            break;
                        case FID_PROMPT2:
                            fieldInfo.PromptLine2 = Encoding.ASCII.GetString(Contents, 0, subSize);
                            break;
                        case FID_PROMPT3:
                            fieldInfo.PromptLine3 = Encoding.ASCII.GetString(Contents, 0, subSize);
                            break;
                        case FID_DBASEKEY1:
                            fieldInfo.SearchFieldName1 = Encoding.ASCII.GetString(Contents, 0, subSize);
                            break;
                        case FID_DBASEKEY2:
                            fieldInfo.SearchFieldName2 = Encoding.ASCII.GetString(Contents, 0, subSize);
                            break;
                        case FID_DBASEKEY3:
                            fieldInfo.SearchFieldName3 = Encoding.ASCII.GetString(Contents, 0, subSize);
                            break;
                        case FID_NAME:
                            fieldInfo.FieldName = Encoding.ASCII.GetString(Contents, 0, subSize);
                            break;
                        case FID_COMMENT:
                            fieldInfo.Comment = Encoding.ASCII.GetString(Contents, 0, subSize);
                            break;
                        // Record numbers 207 to 209 and any unknown number are consumed by the
                        // read above and otherwise ignored.
                        case 207:
                            break;
                        case 208:
                            break;
                        case 209:
                            break;
                        default:
                            break;
                    }
                } while (fileCrrPosition != recordLen);       // record length not equal to the position for read

                // A block is added only after its sub-records fill recordLen exactly.
                fieldList.Add(fieldInfo);
            }

            // Copies the collected blocks into the array in file order; with no field blocks the
            // array is empty.
            m_fields = new FieldInfo[m_fieldCount];

            int i = 0;
            foreach (FieldInfo field in fieldList)
            {
                m_fields[i++] = field;
            }
        }
        #endregion
    }
}
