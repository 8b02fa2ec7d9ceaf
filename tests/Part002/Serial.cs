// The library keeps its parsing state in static members (CustomizationSection.IsParsing, the
// parsers' currentFileVersion), so two sections may not be read at once: the tests run one by one.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
