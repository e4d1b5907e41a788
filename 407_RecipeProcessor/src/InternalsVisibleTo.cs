using System.Runtime.CompilerServices;

// The tests hand a native recipe to the processor (PublicProcessor and its native layouts are internal).
[assembly: InternalsVisibleTo("407_RecipeProcessor.Tests")]
