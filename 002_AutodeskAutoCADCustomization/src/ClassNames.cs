/*
 * Holds a fixed set of public string constants, each a braced GUID-format string, grouped under a
 * Palettes region of one class. The class has no state or methods, so callers read the values
 * directly by member name. Because they are const, C# copies each value into any assembly that
 * uses it at compile time. Changing a value here therefore only reaches other assemblies once they
 * are rebuilt.
 */
namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Nothing here needs an instance: the class declares no constructor, so C# gives it a default
    /// public one, but every member is a const reached through the type name.
    /// </summary>
    public class ClassNames
    {
        #region Palettes

        /// <summary>
        /// Each value is 38 characters: braces around 32 upper-case hex digits in hyphen-separated
        /// groups of 8-4-4-4-12. Guid.ToString("B") writes the same layout in lower case, so
        /// comparing one of these with a formatted Guid has to ignore case.
        /// </summary>
        public const string kCommandLine = "{D5CF410D-3E11-4D0C-AE69-A75C9B788C47}";
        public const string kProperties = "{6D32A2D9-832E-11D2-A83C-0060B0872C0B}";
        public const string kDesignCenter = "{B371F8AA-7FF7-11D2-BA58-0060B0B5E151}";
        public const string kSheetSet = "{BEBBB318-2898-4C03-ADA2-360DC6B7AA69}";
        public const string kDbConnect = "{B6BCB9F4-84B2-11D2-A127-0060B0CE2DA0}";
        public const string kToolPalettes = "{B17B40A6-2761-4BCC-BC48-2B8A465AA5EB}";
        public const string kInfoPalette = "{941D0ACA-4F95-45E6-AA36-EEA7773D4924}";
        public const string kMarkupSet = "{9403002C-2B99-4281-B9DD-F708E0858542}";
        public const string kQuickCalc = "{ACA19CF8-C061-4301-8E75-49DACFF072AD}";
        public const string kExternalReferences = "{1A11B0B9-1AA0-4E71-95D1-C77737444340}";
        public const string kRenderSettings = "{888F0E83-D9B4-48A5-AEA9-3867A6121478}";
        public const string kDashboard = "{12F4DCC5-8FDB-4937-8387-E628D5C2ABBF}";
        public const string kMaterials = "{3DE1200A-089D-4CDF-9B39-EC44F585FE73}";
        public const string kVisualStyles = "{60284BE8-5CB0-474B-BD85-9D3335F5E471}";
        public const string kLightList = "{0939E07C-FCEF-4C0D-8349-662031189B8A}";
        public const string kSunProperties = "{26C7CFE0-7187-4736-9B70-EF21C803A601}";
        public const string kAttributeProperty = "{0A7F463D-88F1-48EC-A27B-32740FAE3B3D}";
        public const string kDynamicParameterProperty = "{98AE4556-95E9-406B-A0A4-0233683F68C3}";
        public const string kRibbon = "{B1AC3ED0-9573-4569-A97A-D9CAE382F5D2}";
        public const string kLayerPropManager = "{F1517EC6-62B7-4600-A00C-127FA2170291}";
        public const string kMaterialBrowser = "{9278AB26-9620-4FC2-87F1-E4C1187D2EEA}"; // AcMbBrowser
        public const string kMaterialEditor = "{2E558694-CA42-44DA-8B6B-9D455D210B2E}"; // AcMbEditor
        public const string kDesignFeed = "{3F0454DB-405A-4AB5-986A-965A6E45675E}";
        public const string kBlocksPalette = "{179F7AA7-82FB-4CD5-BBAA-D59AFFFE3CF2}"; // BlocksPalette
        public const string kCommandMacros = "{DEF5EAB2-4398-460E-9934-46E2828818EF}";     
        public const string kActivityInsights = "{CE54472C-9C1E-4F64-8AC7-6E272AFD23CB}";
        public const string kActivityInsightsStartPage = "{6B3144A6-1F3C-4A25-9FE4-B5B25ACF2565}";
        public const string kPerfAnalyzer = "{78C4B9F4-D811-44C2-BA26-467BDFD0BCA5}"; // AnalyzerToolPalette
        public const string kPushtoAutodeskDocs = "{9727DA32-10D8-440F-B46B-A578000C417E}";
        public const string kAutodeskAssistant = "{A2E6D88C-A87B-4051-B297-CE6E409B6301}";
        public const string kTracePalette = "{E62AF0F4-317D-4CF8-B210-E837C5A052C2}"; // Trace
        public const string kDraftAssist = "{D1D3D3A4-3D3D-4D3D-8D3D-6D3D3D3D3D3D}";
        #endregion
    }
}
