namespace EvroLia.ControlCenter
{
    /// <summary>
    /// Defines parameters controlling the reject behaviour of the
    /// engine.
    /// </summary>
    /// The rejection string is currently determined by three 
    /// parameters: absoluteThreshold, relativeThreshold and
    /// replacementSymbol, where absolute threshold is any
    /// number between 0 and 100. Confidence values smaller
    /// than absoluteThreshold will lead to a replacement of
    /// the character bz replacementSymbol.
    public class RejectParams
    {
        /// <summary>
        /// Confidence values below the threshold are replaced. With the default of 100, any
        /// confidence under 100 leads to a replacement.
        /// </summary>
        protected int _absoluteThresholdCharCode_HandWriting = 100;
        protected int _absoluteThresholdCharCode_MachinePrint = 100;
        /// <summary>
        /// Symbol written in place of a rejected character.
        /// </summary>
        protected char _replacementSymbolCharCode = '?';

        public RejectParams()
        { }

        /// <summary>
        /// Constructor for RejectParams
        /// </summary>
        /// <param name="absThreshCharCodeMachine"><see cref="_absoluteThresholdCharCode_MachinePrint"/></param>
        /// <param name="absThreshCharCodeHand"><see cref="_absoluteThresholdCharCode_HandWriting"/></param>
        /// <param name="repSymbCharCode"><see cref="_replacementSymbolCharCode"/></param>
        public RejectParams(int absThreshCharCodeMachine, int absThreshCharCodeHand,
            char repSymbCharCode)
        {
            this._absoluteThresholdCharCode_MachinePrint = absThreshCharCodeMachine;
            this._absoluteThresholdCharCode_HandWriting = absThreshCharCodeHand;
            this._replacementSymbolCharCode = repSymbCharCode;
        }

        public int AbsoluteThresholdCharCode_HandWriting
        {
            get
            {
                return this._absoluteThresholdCharCode_HandWriting;
            }
        }

        public int AbsoluteThresholdCharCode_MachinePrint
        {
            get
            {
                return this._absoluteThresholdCharCode_MachinePrint;
            }
        }

        public char ReplacementSymbolCharCode
        {
            get
            {
                return this._replacementSymbolCharCode;
            }
        }

    }
}
