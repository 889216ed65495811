namespace _SectClassAux
{
    /// <summary>
    /// Work mode of the section bar (ControlCorteSections). It goes to the section module as a number (commands 14
    /// and 37), so the order here is the wire value; it is the order ControlCorteSections's UModeWork lists them in.
    /// </summary>
    public enum SectionsModeWork : byte
    {
        RegulatorManual = 0,
        RegulatorAuto = 1,
        AllSectionsOff = 2,
        AllSectionsAuto = 3,
        AllSectionsManual = 4,
        AllSectionsTest = 5
    }

    /// <summary>
    /// Regulator mode sent with commands 14 and 38. The module answers with one bit, regulator
    /// automatic or not (RMC bit 1), so there are two modes.
    /// </summary>
    public enum ValvuleRegModeWork : byte
    {
        Manual = 0,
        Auto = 1
    }

    /// <summary>
    /// Which totals command 12 clears. No caller names one; the module clears the totals it
    /// reports (GGA: area, quantity, time) for any value.
    /// </summary>
    public enum TypeClearInfo
    {
    }

    /// <summary>Test state of a section: off, or on through its left or right valve (S0, S1, S2 of command 44).</summary>
    public enum SectionState
    {
        SectionOff = 0,
        SectionOnLeft = 1,
        SectionOnRight = 2
    }
}
