/*
 * Holds one value for each of four betting rounds (pre-flop, flop, turn and river), in three
 * variants that store int, double and bool. Each class reaches the same four private fields in two
 * ways: through an integer indexer and through named properties. A value written one way is read
 * back the other way. There is no other shared state and no required call order.
 */
namespace IxreTro
{
    /// <summary>
    /// Integer values per round, each starting at zero.
    /// </summary>
    public class ByGamePositionInt
    {
        private int  preFlop = 0;
        private int  flop    = 0;
        private int  turn    = 0;
        private int  river   = 0;

        /// <summary>
        /// Maps 0 to pre-flop, 1 to flop and 2 to turn, and every other index to river, with no
        /// exception thrown. For example, this[3], this[7] and this[-1] all read the river field.
        /// </summary>
        public int this[int index]
        {
            get {
                if      ( index == 0 ) return( preFlop );
                else if ( index == 1 ) return( flop    );
                else if ( index == 2 ) return( turn    );
                else                   return( river   );
            }

            // Uses the same mapping as the getter, so after this[9] = 5 the River property returns
            // 5.
            set {
                if      ( index == 0 ) preFlop = value;
                else if ( index == 1 ) flop    = value;
                else if ( index == 2 ) turn    = value;
                else                   river   = value;
            }
        }

        /// <summary>
        /// The named properties read and write the same fields as the indexer, so PreFlop and
        /// this[0] always agree.
        /// </summary>
        public int PreFlop
        {
            get { return( preFlop ); }
            set { preFlop = value;  }
        }

        public int Flop
        {
            get { return( flop ); }
            set { flop = value;  }
        }

        public int Turn
        {
            get { return( turn ); }
            set { turn = value;  }
        }

        public int River
        {
            get { return( river ); }
            set { river = value;  }
        }
    }

    /// <summary>
    /// Double values per round, each starting at zero. The indexer and properties behave as in the
    /// integer variant.
    /// </summary>
    public class ByGamePositionDouble
    {
        private double  preFlop = 0;
        private double  flop    = 0;
        private double  turn    = 0;
        private double  river   = 0;

        /// <summary>
        /// Any index outside 0 to 2, including negatives, reads or writes river.
        /// </summary>
        public double this[int index]
        {
            get {
                if      ( index == 0 ) return( preFlop );
                else if ( index == 1 ) return( flop    );
                else if ( index == 2 ) return( turn    );
                else                   return( river   );
            }

            set {
                if      ( index == 0 ) preFlop = value;
                else if ( index == 1 ) flop    = value;
                else if ( index == 2 ) turn    = value;
                else                   river   = value;
            }
        }

        public double PreFlop
        {
            get { return( preFlop ); }
            set { preFlop = value;  }
        }

        public double Flop
        {
            get { return( flop ); }
            set { flop = value;  }
        }

        public double Turn
        {
            get { return( turn ); }
            set { turn = value;  }
        }

        public double River
        {
            get { return( river ); }
            set { river = value;  }
        }
    }

    /// <summary>
    /// Boolean flags per round, each starting false.
    /// </summary>
    public class ByGamePositionBool
    {
        private bool  preFlop = false;
        private bool  flop    = false;
        private bool  turn    = false;
        private bool  river   = false;

        /// <summary>
        /// Same mapping as the other variants: for example, this[4] = true sets River to true.
        /// </summary>
        public bool this[int index]
        {
            get {
                if      ( index == 0 ) return( preFlop );
                else if ( index == 1 ) return( flop    );
                else if ( index == 2 ) return( turn    );
                else                   return( river   );
            }

            set {
                if      ( index == 0 ) preFlop = value;
                else if ( index == 1 ) flop    = value;
                else if ( index == 2 ) turn    = value;
                else                   river   = value;
            }
        }

        public bool PreFlop
        {
            get { return( preFlop ); }
            set { preFlop = value;  }
        }

        public bool Flop
        {
            get { return( flop ); }
            set { flop = value;  }
        }

        public bool Turn
        {
            get { return( turn ); }
            set { turn = value;  }
        }

        public bool River
        {
            get { return( river ); }
            set { river = value;  }
        }
    }
}
