namespace vdVersionInfo
{
    /// <summary>
    /// Constants are copied into each assembly that reads them at compile time, so a changed value
    /// reaches other assemblies only after they are rebuilt.
    /// </summary>
    internal static class Constants
    {
        internal const string VersionDate = "2025-10-15";
        /// <summary>
        /// Kept as a string so the version constants join at compile time; every display name below
        /// embeds it, so raising it renames all of them, e.g. "VectorDraw Components (11.x)".
        /// </summary>
        const string Major = "11";
        const string Minor = "5";
        const string RevisionMajor = "01";
        const string RevisionBuild = "0";

        //---------------------------------------------------------------------------
        // NOTICE...DO NOT CHANGE THESE GUID'S.. THEY CANNOT BE CHANGED WITHOUT
        // BREAKING EXISTING IMPLEMENTATIONS.....
        //

        internal const string Standard = Major + "." + Minor + "." + RevisionMajor + "." + RevisionBuild;
        internal const string Converter4 = "4." + Minor + "." + RevisionMajor + "." + RevisionBuild;
        internal const string build = "5";
        internal const string VDFRAMECONTROL_WRAPPER = "_vdFrameComWrapper (" + Major + ".x)";
        internal const string VDGRIDCONTROL_WRAPPER = "_vdGripComWrapper (" + Major + ".x)";
        internal const string VDPROCONTROL_WRAPPER = "_vdProComWrapper (" + Major + ".x)";
        internal const string VDCOMMANDLINECONTROL_WRAPPER = "VectorDraw CommandLine Control (" + Major + ".x)";
        internal const string VDRAWCOMPONENTS = "VectorDraw Components (" + Major + ".x)";

        internal const string IXVEVO_INTERFACE = "VectorDraw Professional 5 Interop (" + Major + ".x)";

        /// <summary>
        /// These type-library identifiers stay fixed across versions, while the names above follow
        /// Major; changing one breaks registrations made with the old value.
        /// </summary>
        internal const string GUID_VECTRODRAW_ACTIONS_LIB = "963BC29C-6F91-433a-88ED-59F08D1C7141"; //the alpha 1 actions com library

        internal const string GUID_VECTRODRAW_GEOMETRY_LIB = "97F70494-3355-4d25-8A9B-26E5CD846E50"; //the alpha 2 geometry library
        internal const string GUID_VECTRODRAW_RENDER_LIB = "977F5B5D-8198-4f41-B2CB-25B742DF61ED"; //the alpha 2 render library

        internal const string GUID_VECTRODRAW_SERIALIZE_LIB = "729F1920-2308-4618-BB59-AA1B14342BE3"; //the serialize component library. 

        internal const string GUID_VECTRODRAW_PROFESSIONAL_LIB = "CFF8A530-61BE-4416-8EB3-047160921536"; //the professional 3.0 library.

        internal const string GUID_VECTRODRAW_IXRENIA_LIB = "A30F13D7-6CF3-4a55-B871-C5450A3EB5AE"; //the professional 5 library.

        internal const string GUID_VECTRODRAW_VDPROCONTROL_LIB = "9999A075-5AF6-4E1C-8942-FBF0FFFEC282"; //the professional 3.0 control component guid

        /// <summary>
        /// Lower-case hex is kept as written; GUID parsing ignores case, so only the digits matter.
        /// </summary>
        internal const string GUID_VECTRODRAW_VDCOMMANDLINE_LIB = "bc0af5af-4600-4e90-910c-adda88e55613"; //the commandline control component guid
        internal const string GUID_VECTRODRAW_VDSCROLLABLE_LIB = "146d8567-ab40-4a82-8fbb-ac2e92448ff5"; //the scroll control component guid
        internal const string GUID_VECTRODRAW_VDROPERTYGRID_LIB = "3aeb0489-57c7-44ca-8728-1b0e590a7cad"; //the property grid control component guid
        internal const string GUID_VECTRODRAW_RENDERFORMATS_LIB = "6eef8f39-321f-42f9-a893-f3e5247d6f3e"; //the reader writer formats ole component guid

        internal const string GUID_VECTRODRAW_VDRAY_LIB = "88f8ac51-c77d-43f0-a815-df89f35962fb"; //the vdray (8, 16 and 32 bit reader/writer) guid

        internal const string GUID_VECTRODRAW_IFC_LIB = "c26aa7cc-baf1-4551-b91b-76e56ca15567"; //the IFC reader/writer (8, 16 and 32 bit reader/writer) guid

        internal const string GUID_VECTRODRAW__IXVEVO_LIB = "2728E79C-B4F6-4823-B383-C873FE35FB97"; // scripter library

        internal const string GUID_VECTRODRAW_VDRAW_OCX_LIB = "EBDE3150-690A-4fe1-ABB9-48E69B6E0D36"; // OCX library
        internal const string GUID_VECTRODRAW_VDGRID_OCX_LIB = "F6791190-4847-4d2b-9CCC-BA71AC9F035B"; // grid OCX library

        internal const string GUID_VECTRODRAW_VDNETCORE_LIB = "1F5EC113-4735-4519-B9C2-D31639929E49"; // NET Core engine library

        //
        //
        //------------------------------------------------------------------------
    }
}
