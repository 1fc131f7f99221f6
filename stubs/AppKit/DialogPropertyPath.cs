// Stands in for the framework's dialog property path (TELTATRO.AppKit). Working replacement:
// a PropertyPath whose text form separates segments with '_' (the sync_ control names).
namespace TELTATRO.AppKit
{
    public class DialogPropertyPath : TELTATRO.CoreKit.PropertyPath
    {
        public static char Delimiter { get { return '_'; } }

        public DialogPropertyPath(string path) : base(path, Delimiter) { }
    }
}
