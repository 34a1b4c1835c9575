namespace Cognex.GalnoRia.DataMan.Utils { internal static class Placeholder { } }
