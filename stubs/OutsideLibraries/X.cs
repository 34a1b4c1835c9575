namespace TD.SandBar { internal class X{} }
