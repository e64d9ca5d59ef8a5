using System;

namespace MyMeterPanel {
    /// <summary>
    /// implementation of allowed commands
    /// </summary>
    public sealed class Block {
        private byte[] _bContent;
        private bool _IsValid = false;
        public bool IsValid {
            get {
                return _IsValid;
            }
            set {
                _IsValid = value;
            }
        }

        private int _CNT = 0;
        public EnumCmdType CmdType {
            get {
                return _cmdType;
            }
            set {
                _cmdType = value;
            }
        }
        public int CNT { get { return _CNT;}set { _CNT=value;}}
        private int CMD_MASK = 128;
        private int CNT_MASK = 127;
        private EnumCmdType _cmdType = EnumCmdType.EndOfRow;

        /// <summary>
        /// Parse command and measurement
        /// Instantiate required byte[] for additional content to come
        /// </summary>
        public Block(byte bCmd) {
            // The top bit selects the command: 1 means Repeat and 0 means Literal. The low 7 bits
            // give the count, from 0 to 127. For example, 0x85 is Repeat of 5, and 0x03 is Literal
            // of 3.
            int cmd = bCmd & CMD_MASK;
            if (cmd == CMD_MASK) {
                _cmdType = EnumCmdType.Repeat;
            }
            else if (cmd == 0x0) {
                _cmdType = EnumCmdType.Literal;
            }

            _CNT = bCmd & CNT_MASK;
            // For the first Romberg image, file shows a bogus literal with a count of 0
            // In this case, set the command type to EndOfRow (bundle ends on this command)
            if (CmdType == EnumCmdType.Literal && CNT == 0) {
                _cmdType = EnumCmdType.EndOfRow;
            }
            else {
                _bContent = new byte[_CNT];
            }
        }
        /// <summary>
        /// Generate byte[] for this command
        /// </summary>
        public bool GenerateContent(byte[] bData) {
            bool flag = false;

            // based on command, prepare byte[]
            // Repeat - build array of given content, length of CNT
            if (CmdType == EnumCmdType.Repeat) {
                // Repeat fills CNT bytes with bData[0], so bData needs at least one byte.
                for (int i = 0; i < _CNT; i++) {
                    _bContent[i] = bData[0];
                }
            }
                // Literal - just return the byte[] provided, length of CNT
            else if (CmdType == EnumCmdType.Literal) {
                // Literal copies the first CNT bytes, so bData must hold at least CNT bytes or
                // Array.Copy throws.
                Array.Copy(bData, _bContent, _CNT);
            }
            // Always returns false, whatever command was processed.
            return flag;
        }
        public byte[] Content { get { return _bContent; } }
    }
}
