/*
 * Holds 1/X/2 percentages and derives from them a single pick, a double pick and coefficients that
 * measure how far apart the percentages are.
 */
using System;
using System.Collections.Generic;

namespace CalcioWinner_BL
{
    public class Pronostico
    {
        private int _prob1;
        public int Prob1
        {
            get { return _prob1; }
            set { _prob1 = value; }
        }

        private int _probX;
        public int ProbX
        {
            get { return _probX; }
            set { _probX = value; }
        }

        private int _prob2;
        public int Prob2
        {
            get { return _prob2; }
            set { _prob2 = value; }
        }

        private int _coeffTripla;
        /// <summary>
        /// Sum of the three pairwise gaps, which equals twice the largest minus the smallest. For
        /// 43, 29 and 28 it is 14 + 1 + 15 = 30; 0 means all three are equal.
        /// </summary>
        public int CoefficienteTripla
        {
            get
            {
                return Math.Abs(_prob1 - _probX) + Math.Abs(_probX - _prob2) + Math.Abs(_prob1 - _prob2);
            }
        }

        /// <summary>
        /// Sorted descending, so this is the highest of the three percentages: 43 for 43, 29, 28.
        /// </summary>
        public int CoefficienteFissa
        {
            get
            {
                List<int> Prob = new List<int>();

                Prob.Add(_prob1);
                Prob.Add(_probX);
                Prob.Add(_prob2);

                Prob.Sort(
                    delegate(int a, int b) { return b.CompareTo(a); }
                );

                return Prob[0];
            }
        }

        /// <summary>
        /// Gap between the two highest percentages: 43 - 29 = 14.
        /// </summary>
        public int CoefficienteDoppia
        {
            get
            {
                List<int> Prob = new List<int>();

                Prob.Add(_prob1);
                Prob.Add(_probX);
                Prob.Add(_prob2);

                Prob.Sort(
                    delegate(int a, int b) { return b.CompareTo(a); }
                );

                return Math.Abs(Prob[0] - Prob[1]);
            }
        }

        /// <summary>
        /// On ties "1" wins over "X", and "X" wins over "2".
        /// </summary>
        public String Fissa
        {
            get
            {
                if (_prob1 >= _probX && _prob1 >= _prob2)
                    return "1";
                else
                    if (_probX >= _prob1 && _probX >= _prob2)
                        return "X";
                    else
                        return "2";
            }
        }

        /// <summary>
        /// Drops the least likely outcome. For 43, 29 and 28 the smallest is 2, giving "1X". On
        /// ties "1" is dropped first, then "X".
        /// </summary>
        public String Doppia
        {
            get
            {
                if (_prob1 <= _probX && _prob1 <= _prob2)
                    return "X2";
                else
                    if (_probX <= _prob1 && _probX <= _prob2)
                        return "12";
                    else
                        return "1X";
            }
        }

        public Pronostico()
        { }
    }
}
