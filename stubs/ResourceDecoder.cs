// Stand-in for the program's hidden string table, which is not part of this repository.
// It decodes nothing: GetString returns string.Empty for every id.
internal static class ResourceDecoder {
    internal static string GetString(int id) {
        return string.Empty;
    }
}
