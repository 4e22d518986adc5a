// Stand-in for the product's hidden resource strings: each RSnnnn the code reads returns its own
// name as a placeholder; the real texts are not part of this source and are not decoded here.
namespace BravoZo
{
    internal static class Res
    {
        public static string RS1067 => nameof(RS1067);
        public static string RS1068 => nameof(RS1068);
        public static string RS1069 => nameof(RS1069);
        public static string RS1070 => nameof(RS1070);
        public static string RS1071 => nameof(RS1071);
        public static string RS1072 => nameof(RS1072);
        public static string RS1073 => nameof(RS1073);
        public static string RS1078 => nameof(RS1078);
        public static string RS1079 => nameof(RS1079);
        public static string RS1080 => nameof(RS1080);
        public static string RS1081 => nameof(RS1081);
        public static string RS1082 => nameof(RS1082);
        public static string RS1083 => nameof(RS1083);
        public static string RS1084 => nameof(RS1084);
    }
}
