// Stand-in for the NationalInstruments Measurement Studio controls, written from this program's calls.
// The program names this namespace in a using directive only; a type makes the namespace exist.
namespace NationalInstruments.Common;

internal static class NamespaceHolder
{
}
