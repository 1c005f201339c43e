namespace EvroLia.Geometry
{
    /// <summary>
    /// Holds all items of information that are computed in a position 
    /// calculation.
    /// </summary>
    /// <example>Two line segments were compared. Thereby it was calculated
    /// if each of the endpoints of line segment 1 is contained in line segment
    /// 2 and vice versa.</example>
    public class PositionInformation
    {
        /// <summary>
        /// Initializes a new instance of the PositionInformation class.
        /// </summary>
        /// <param name="numberOfCornersThis">The number of corners of this object.</param>
        /// <param name="numberOfCornersOther">The number of corners of the other object.</param>
        public PositionInformation(int numberOfCornersThis, int numberOfCornersOther)
        {
            _numberOfCornersThis = numberOfCornersThis;
            _numberOfCornersOther = numberOfCornersOther;
            // Arrays indexed by this object's corners have length numberOfCornersThis; those
            // indexed by the other object's corners have length numberOfCornersOther. A negative
            // count throws here.
            _otherEnclosesThisCorner = new bool[_numberOfCornersThis];
            _thisEnclosesOtherCorner = new bool[_numberOfCornersOther];
            _otherCornerOnBoundaryOfThis = new bool[_numberOfCornersOther];
            _thisCornerOnBoundaryOfOther = new bool[_numberOfCornersThis];
            // Reset also sets the sentinel distance, so a new instance is already in its cleared
            // state.
            this.Reset();
        }

        #region properties

        /// <summary>
        /// Get the number of corners of this object. It defines the
        /// length of <see cref="OtherEnclosesThisCorner"/> and
        /// <see cref="ThisCornerOnBoundaryOfOther"/>. 
        /// </summary>
        public int NumberOfCornersThis
        {
            get { return _numberOfCornersThis; }
        }

        /// <summary>
        /// Get the number of corners of the other object. It defines the
        /// length of <see cref="ThisEnclosesOtherCorner"/> and
        /// <see cref="OtherCornerOnBoundaryOfThis"/>. 
        /// </summary>
        public int NumberOfCornersOther
        {
            get { return _numberOfCornersOther; }
        }

        /// <summary>
        /// Get or set a vector of items which signify if the other object encloses
        /// each one corner. This is equivalent to this corner contained in the other object.
        /// </summary>
        public bool[] OtherEnclosesThisCorner
        {
            get { return _otherEnclosesThisCorner; }
            // The setter swaps the array without any length check against the stored corner count;
            // the loops that go up to the count then assume the lengths still match.
            set { _otherEnclosesThisCorner = value; }
        }

        /// <summary>
        /// Get or set a vector of items which signify if this object encloses
        /// each one corner. This is equivalent to the other corner contained in this object.
        /// </summary>
        public bool[] ThisEnclosesOtherCorner
        {
            get { return _thisEnclosesOtherCorner; }
            set { _thisEnclosesOtherCorner = value; }
        }

        /// <summary>
        /// Get or set a vector of items which signify if this corner is located
        /// at the other object's circumference.
        /// </summary>
        public bool[] OtherCornerOnBoundaryOfThis
        {
            get { return _otherCornerOnBoundaryOfThis; }
            set { _otherCornerOnBoundaryOfThis = value; }
        }

        /// <summary>
        /// Get or set a vector of items which signify if this corner is located
        /// at other object's circumference.
        /// </summary>
        public bool[] ThisCornerOnBoundaryOfOther
        {
            get { return _thisCornerOnBoundaryOfOther; }
            set { _thisCornerOnBoundaryOfOther = value; }
        }

        /// <summary>
        /// Get or set the distance between this and the other object.
        /// If both are intersecting, then the distance means depth.
        /// </summary>
        public DoubleVector2D Distance
        {
            get { return _distance; }
            set { _distance = value; }
        }

        #endregion

        #region methods
        /// <summary>
        /// Determine if the other object completely encloses
        /// this object. 
        /// </summary>
        /// <returns>True if other object encloses this in
        /// the sense of circumscribes, otherwise false.</returns>
        public bool OtherEnclosesThis()
        {
            bool enclosesThis = true;
            // An empty array gives true, so an object with zero corners counts as enclosed.
            foreach (bool b in _otherEnclosesThisCorner)
            {
                if (!b)
                {
                    enclosesThis = false;
                    break;
                }
            }

            return enclosesThis;
        }

        /// <summary>
        /// Determine if this object completely encloses
        /// the other. 
        /// </summary>
        /// <returns>True if this object encloses the other in
        /// the sense of circumscribes, otherwise false.</returns>
        public bool ThisEnclosesOther()
        {
            bool enclosesOther = true;
            foreach (bool b in _thisEnclosesOtherCorner)
            {
                if (!b)
                {
                    enclosesOther = false;
                    break;
                }
            }

            return enclosesOther;
        }

        /// <summary>
        /// Determine if the other object completely encloses
        /// this object. Though, corners of this object might be on
        /// the circumference of the other object.
        /// </summary>
        /// <returns>True if other object encloses this in
        /// the sense of circumscribes if this objects corners are allowed to be on the
        /// circumference of the other object, otherwise false.</returns>
        public bool OtherEnclosesThis_Or_ThisAtBoundaryOfOther()
        {
            bool checkResult = true;
            
            // A corner fails only when it is neither inside nor on the boundary, so a corner that
            // is on the boundary is enough.
            for (int i = 0; i < _numberOfCornersThis; i++)
            {
                // Both arrays must hold at least _numberOfCornersThis entries, or this throws
                // IndexOutOfRangeException.
                if (_otherEnclosesThisCorner[i] == false && _thisCornerOnBoundaryOfOther[i] == false)
                {
                    checkResult = false;
                    break;
                }
            }

            return checkResult;
        }

        /// <summary>
        /// Determine if this object completely encloses
        /// the other object. Though, corners of the other object might be on
        /// the circumference of this object.
        /// </summary>
        /// <returns>True if this object encloses the other in
        /// the sense of circumscribes if the other objects corners are allowed to be on the
        /// circumference of this object, otherwise false.</returns>
        public bool ThisEnclosesOther_Or_OtherAtBoundaryThis()
        {
            bool checkResult = true;

            for (int i = 0; i < _numberOfCornersOther; i++)
            {
                // Both arrays must hold at least _numberOfCornersOther entries, or this throws
                // IndexOutOfRangeException.
                if (_thisEnclosesOtherCorner[i] == false && _otherCornerOnBoundaryOfThis[i] == false)
                {
                    checkResult = false;
                    break;
                }
            }

            return checkResult;
        }
        #endregion

        #region implementation

        /// <summary>
        /// Reset the object information to a state where no corners of both objects
        /// are contained in each other objects and where no corners are located
        /// on each other objects circumferences.
        /// </summary>
        public void Reset()
        {
            // Clears the arrays in place, so callers keeping a reference from the getters see the
            // reset values.
            for (int i = 0; i < _numberOfCornersThis; i++)
            {
                _otherEnclosesThisCorner[i] = false;
                _thisCornerOnBoundaryOfOther[i] = false;
            }
            for (int i = 0; i < _numberOfCornersOther; i++)
            {
                _thisEnclosesOtherCorner[i] = false;
                _otherCornerOnBoundaryOfThis[i] = false;
            }
            // The distance is reset to the fixed value (-10000, -10000) rather than to zero.
            _distance = new DoubleVector2D(-10000, -10000);
        }

        // Data
        private readonly int _numberOfCornersThis;
        private readonly int _numberOfCornersOther;
        private bool[] _otherEnclosesThisCorner;
        private bool[] _thisEnclosesOtherCorner;
        private bool[] _otherCornerOnBoundaryOfThis;
        private bool[] _thisCornerOnBoundaryOfOther;
        private DoubleVector2D _distance;

        #endregion
    }
}
