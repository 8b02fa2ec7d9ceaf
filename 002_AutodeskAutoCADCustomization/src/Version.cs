namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The product releases a customization element can be stamped with. Revision maps each
    /// release to its file major/minor numbers; Unknown stands for a pair that maps to none, and
    /// CurrentVersion stands for the running release.
    /// </summary>
    public enum Version
    {
        Unknown = 0,
        TwoThousandSix,
        TwoThousandSeven,
        TwoThousandEight,
        TwoThousandNine,
        TwoThousandTen,
        TwoThousandEleven,
        TwoThousandTwelve,
        TwoThousandThirteen,
        TwoThousandFourteen,
        TwoThousandFifteen,
        TwoThousandSixteen,
        TwoThousandSeventeen,
        TwoThousandEighteen,
        TwoThousandNineteen,
        TwoThousandTwenty,
        TwoThousandTwentyOne,
        TwoThousandTwentyTwo,
        TwoThousandTwentyThree,
        TwoThousandTwentyFour,
        TwoThousandTwentyFive,
        TwoThousandTwentySix,
        TwoThousandTwentySeven,
        CurrentVersion
    }
}
