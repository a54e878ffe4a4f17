// Stand-in for the console's common forms assembly (Talrelor.DALLENOR.CommonForms): it carries the
// lamp tool images (Images/*.gif, embedded as Talrelor.DALLENOR.Images.<name>) and no code.
[assembly: System.Reflection.AssemblyDescription("Lamp tool images of the console's common forms (stand-in)")]
