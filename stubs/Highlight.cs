/* Stand-in for the highlight asset (not the real thing): src only imports its namespace, which needs a type to exist in this assembly. */ namespace HighlightSystem { class Namespace { } }
