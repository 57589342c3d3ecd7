/*
 * Loads a message file, splits it into Shift_JIS strings through an offset table, rebuilds the
 * byte image when edited text comes back, and saves it after renaming the old file to a
 * timestamped backup. MSGData holds the whole file in _data, and WriteMSGData and Save both work
 * on that shared buffer, so edits reach disk only when Save follows WriteMSGData. The two comment
 * classes read records out of MSGStringData, either five strings per character or one string per
 * entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace LOS_MSGEditor
{
    public struct MSGData
    {
        /// <summary>
        /// Whole file image, replaced by a rebuilt buffer whenever WriteMSGData finds a difference.
        /// </summary>
        private byte[] _data;
        private bool _readFlag;
        private bool _beforeWriteFlag;

        private int _fileNo;
        private int _MSGCountAddr;
        private int _dataCount;
        private int _positionDataAddr;
        private int _dataStartAddr;

        private int[] _dataPositionList;
        private int[] _dataStrLength;
        private string[] _MSGstrData;
        private string _fileName;
        private string _filePath;
        private string _fileDir;

        public MSGType Type;

        public MSGData(string filePath)
        {
            FileInfo fi = new FileInfo(filePath);
            this._fileName = fi.Name;
            this._filePath = filePath;
            this._fileDir = fi.DirectoryName;

            this._data = File.ReadAllBytes(filePath);
            this._MSGCountAddr = BitConverter.ToInt32(_data, 4);
            // The Int32 at offset 4 is the address of the entry count, not the count itself.
            this._dataCount = BitConverter.ToInt32(_data, _MSGCountAddr);

            // The offset table starts 12 bytes past the count, and text starts right after it; for
            // a count at 0x10 with 3 entries, the table sits at 0x1C and text at 0x28.
            _positionDataAddr = _MSGCountAddr + 12;
            _dataStartAddr = _positionDataAddr + (_dataCount * 4);
            _dataPositionList = new int[_dataCount];
            _dataStrLength = new int[_dataCount];
            _MSGstrData = new string[_dataCount];

            for (int i = 0; i < _dataCount; i++)
            {
                _dataPositionList[i] = BitConverter.ToInt32(_data, _positionDataAddr + (i * 4));
            }
            // Each length is the gap to the next offset, so the last entry gets no length and its
            // string stays null.
            for (int i = 0; i < _dataCount - 1; i++)
            {
                _dataStrLength[i] = _dataPositionList[i + 1] - _dataPositionList[i];
                _MSGstrData[i] = Encoding.GetEncoding(932).GetString(_data, _dataStartAddr + _dataPositionList[i], _dataStrLength[i]);
            }

            // Names shorter than five characters make Substring throw; "Bfile" and "Kfile" names
            // carry a file number in characters 5 and 6, and a failed parse leaves it 0.
            switch (fi.Name.Substring(0, 5))
            {
                case "Bfile":
                    Type = MSGType.武将;
                    int.TryParse(fi.Name.Substring(5, 2), out _fileNo);
                    break;
                case "Kfile":
                    Type = MSGType.家宝;
                    int.TryParse(fi.Name.Substring(5, 2), out _fileNo);
                    break;
                default:
                    Type = MSGType.一般;
                    _fileNo = 0x00;
                    break;
            }
            this._readFlag = true;
            this._beforeWriteFlag = false;
        }

        /// <summary>
        /// positionList needs at least _dataCount offsets, relative to the text start, matching the
        /// byte layout of data once it is encoded.
        /// </summary>
        public void WriteMSGData(int[] positionList, string data)
        {
            this._dataPositionList = positionList;
            // Offsets go into the old buffer first, in the machine's byte order, so the header
            // copy below carries the new table.
            for (int i = 0; i < _dataCount; i++)
            {
                byte[] addrData = BitConverter.GetBytes(positionList[i]);
                for (int j = 0; j < 4; j++)
                {
                    _data[_positionDataAddr + (i * 4) + j] = addrData[j];
                }
            }

            for (int i = 0; i < _dataCount - 1; i++)
            {
                _dataStrLength[i] = _dataPositionList[i + 1] - _dataPositionList[i];
            }

            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            byte[] strData = enc.GetBytes(data);
            // New size is header plus encoded text plus three zero bytes as a terminator.
            int length = _dataStartAddr + strData.Length + 3;
            byte[] newData = new byte[length];

            for (int i = 0; i < _dataStartAddr; i++)
            {
                newData[i] = this._data[i];
            }
            strData.CopyTo(newData, _dataStartAddr);
            newData[length - 3] = 0x00;
            newData[length - 2] = 0x00;
            newData[length - 1] = 0x00;

            // An unchanged result keeps the old buffer and leaves the changed flag as it was.
            if (_data.SequenceEqual(newData))
            {
                return;
            }
            else
            {
                _beforeWriteFlag = true;
                _data = newData;
            }
        }

        /// <summary>
        /// The current file is renamed with its last write time as a prefix, for example
        /// "240105093000_name", before the buffer is written; Move throws if that backup name
        /// already exists.
        /// </summary>
        public void Save()
        {
            string lastWriteDate = File.GetLastWriteTime(_filePath).ToString("yyMMddHHmmss_");
            File.Move(_filePath, _fileDir + "\\" + lastWriteDate + _fileName);
            File.WriteAllBytes(_filePath, _data);
            _beforeWriteFlag = false;
        }

        public byte[] Data
        {
            get
            {
                return _data;
            }
        }
        public bool ReadFlag
        {
            get
            {
                return _readFlag;
            }
        }
        public bool ChangeingFlag
        {
            get
            {
                return _beforeWriteFlag;
            }
        }
        public string FileName
        {
            get
            {
                return this._fileName;
            }
        }
        public string FilePath
        {
            get
            {
                return this._filePath;
            }
        }
        public string FileDirectry
        {
            get
            {
                return this._fileDir;
            }
        }
        public int FileNo
        {
            get
            {
                return this._fileNo;
            }
        }

        public string[] MSGStringData
        {
            get
            {
                return _MSGstrData;
            }
        }
        public int Count
        {
            get
            {
                return _dataCount;
            }
        }

        /// <summary>
        /// Builds a sibling name by swapping characters 5 and 6 for a two-digit number, so
        /// "Bfile03.msg" with 7 gives "Bfile07.msg".
        /// </summary>
        public string GetFilePath(int fileNo)
        {
            return string.Format("{0}\\{1}{2:D2}{3}", _fileDir, _fileName.Substring(0, 5), fileNo, _fileName.Substring(7));
        }
    }

    /// <summary>
    /// One character entry spans five strings: index dataNo*5+1 is the name and +2 through +5 are
    /// the comment lines.
    /// </summary>
    public class stCharaCommentData
    {
        public bool Changed;
        public string Name;
        public string Comment;
        public int DataNo;
        public int ID;
        public int Length;

        public stCharaCommentData(MSGData data, int dataNo, int fileNo)
        {
            this.DataNo = dataNo + 1;
            this.ID = dataNo + ((fileNo - 1) * 50);
            this.Name = data.MSGStringData[(dataNo * 5) + 1];
            StringBuilder com = new StringBuilder();
            for (int i = 2; i < 6; i++)
            {
                string cstr = data.MSGStringData[(dataNo * 5) + i];
                // This removes a trailing literal backslash-n pair.
                if (cstr.EndsWith("\\n", StringComparison.Ordinal))
                {
                    cstr = cstr.Substring(0, cstr.Length - 2);
                }
                com.Append(cstr);
            }
            this.Comment = com.ToString();
            // Length counts characters after the markers are removed, not encoded bytes.
            this.Length = this.Comment.Length;
            this.Changed = false;
        }

        public override string ToString()
        {
            // Changed entries get a leading asterisk, and the ID is padded to width 4 so names
            // line up in a list.
            if (Changed)
            {
                return string.Format("*{0, -4} : {1}", ID, Name);
            }
            else
            {
                return string.Format(" {0, -4} : {1}", ID, Name);
            }
        }
    }

    /// <summary>
    /// One string per entry; DataNo here stays zero-based, unlike the one-based value in
    /// stCharaCommentData.
    /// </summary>
    class stETCCommentData
    {
        public string Comment;
        public int DataNo;
        public int Length;

        public stETCCommentData(MSGData data, int dataNo)
        {
            DataNo = dataNo;
            Comment = data.MSGStringData[dataNo];
            Length = Comment.Length;
        }
    }
}
