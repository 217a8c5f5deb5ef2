/*
 * Holds one list of CultureInfo objects, built once from numeric culture identifiers when the
 * class is first used. GetRalnerenSupportedCultureInfos hands that same list to every caller.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Dial.Ralneren
{
    /// <summary>
    /// Exposes the fixed set of cultures, identified by LCID, that RalneRen supports.
    /// </summary>
    public static class CultureInfoExtensions
    {
        /// <summary>
        /// The entries keep the order written here; they are not sorted by identifier. If the
        /// runtime doesn't recognize any identifier, that CultureInfo constructor throws, so the
        /// type fails to initialize and no culture list is available at all.
        /// </summary>
        private static readonly IEnumerable<CultureInfo> RalnerenSupportedCultures = new List<CultureInfo>()
        {
            new CultureInfo(1028),
            new CultureInfo(1029),
            new CultureInfo(1030),
            new CultureInfo(1031),
            new CultureInfo(1032),
            new CultureInfo(1033),
            new CultureInfo(1034),
            new CultureInfo(1035),
            new CultureInfo(1036),
            new CultureInfo(1038),
            new CultureInfo(1040),
            new CultureInfo(1041),
            new CultureInfo(1043),
            new CultureInfo(1044),
            new CultureInfo(1045),
            new CultureInfo(1048),
            new CultureInfo(1049),
            new CultureInfo(1050),
            new CultureInfo(1051),
            new CultureInfo(1053),
            new CultureInfo(1055),
            new CultureInfo(1060),
            new CultureInfo(1061),
            new CultureInfo(1062),
            new CultureInfo(1063),
            new CultureInfo(2052),
            new CultureInfo(2057),
            new CultureInfo(2067),
            new CultureInfo(2070),
            new CultureInfo(1054),
            new CultureInfo(1042),
            new CultureInfo(1066)
        };

        public static IEnumerable<CultureInfo> GetRalnerenSupportedCultureInfos()
        {
            // Every call returns the same shared instance rather than a copy.
            return RalnerenSupportedCultures;
        }
    }
}
