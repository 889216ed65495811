/*
 * Plain data holders: CBar groups a number, a byte counter and an Ok flag with one CDensity, one
 * CSeed and two CFertil objects, each holding status flags. CBar creates all four in field
 * initializers, so none is null after either constructor runs.
 */
namespace _SeedHelperClass
{
    #region SeedHelperClass
    namespace SeedHelperClass
    {
        public class CBar
        {
            public int Number;
            public byte Cuenta;
            /// <summary>
            /// Starts true, while every other flag here starts false.
            /// </summary>
            public bool Ok = true;
            public CDensity Density = new CDensity();
            public CSeed Seed = new CSeed();
            public CFertil FertilOne = new CFertil();
            public CFertil FertilTwo = new CFertil();
            public CBar(int number)
            {
                Cuenta = 0;
                Number = number;
            }
            /// <summary>
            /// Number stays 0 here.
            /// </summary>
            public CBar()
            {
                Cuenta = 0;
            }
        }
        public class CDensity
        {
            public float Value;
            public bool FailUp;
            public bool FailDown;
        }
        public class CFertil
        {
            public bool ToUse;
            public bool NoComm;
            public bool Disable;
            public bool Fail;
            public bool Test;
        }
        public class CSeed
        {
            public bool NoComm;
            public bool Disable;
            public bool Fail;
            public bool Test;
        }
    }
    #endregion
}
