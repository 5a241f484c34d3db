// Build-time tool, not part of the product: it mends, in an output folder, two faults that stop Entity
// Framework on SQLite under Mono. It patches copies only; no patched binary is committed.
//  1. Mono's System.Data.Entity.dll is built without its embedded schema resources (System.Data.Resources.*),
//     so loading any model fails: they are copied from EF6's EntityFramework.dll into a copy of Mono's
//     System.Data.Entity.dll written to the output folder, which Mono loads ahead of the GAC's.
//  2. System.Data.SQLite.Linq 1.0.115.5 calls SQLiteConnection.ParseConnectionString(string, bool, bool), which
//     System.Data.SQLite 2.0.4 has only with a fourth bool (strict): the calls pass false for it, and the
//     reference to System.Data.SQLite names 2.0.4.0.
// Usage: mono ValteRo.Stubs.MonoPatch.exe OUTPUT_FOLDER MONO_SYSTEM_DATA_ENTITY_DLL
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Mono.Cecil.Rocks;

namespace ValteRo.Stubs.MonoPatch
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string output = args[0];
            CopySchemas(args[1], Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EntityFramework.dll"), Path.Combine(output, "System.Data.Entity.dll"));
            string linq = Path.Combine(output, "System.Data.SQLite.Linq.dll");
            if (File.Exists(linq))
            {
                PassStrict(linq);
            }
        }

        private static void CopySchemas(string monoEntity, string entityFramework, string target)
        {
            ModuleDefinition module = ModuleDefinition.ReadModule(monoEntity);
            var present = new HashSet<string>(module.Resources.Select(r => r.Name));
            foreach (EmbeddedResource resource in ModuleDefinition.ReadModule(entityFramework).Resources.OfType<EmbeddedResource>())
            {
                if (resource.Name.StartsWith("System.Data.Resources.") && present.Add(resource.Name))
                {
                    module.Resources.Add(new EmbeddedResource(resource.Name, resource.Attributes, resource.GetResourceData()));
                }
            }
            module.Write(target);
        }

        private static void PassStrict(string path)
        {
            ModuleDefinition module = ModuleDefinition.ReadModule(new MemoryStream(File.ReadAllBytes(path)));
            module.AssemblyReferences.Single(r => r.Name == "System.Data.SQLite").Version = new Version(2, 0, 4, 0);
            var widened = new HashSet<MethodReference>();
            foreach (MethodDefinition method in module.Types.SelectMany(t => t.NestedTypes.Concat(new[] { t })).SelectMany(t => t.Methods).Where(m => m.HasBody))
            {
                List<Instruction> calls = method.Body.Instructions.Where(i => i.Operand is MethodReference called
                    && called.Name == "ParseConnectionString" && called.DeclaringType.Name == "SQLiteConnection"
                    && called.Parameters.Count == 3).ToList();
                if (calls.Count == 0)
                {
                    continue;
                }
                // long branch forms while inserting, so no short branch runs out of range
                method.Body.SimplifyMacros();
                foreach (Instruction call in calls)
                {
                    method.Body.GetILProcessor().InsertBefore(call, Instruction.Create(OpCodes.Ldc_I4_0));
                    widened.Add((MethodReference)call.Operand);
                }
                method.Body.OptimizeMacros();
            }
            foreach (MethodReference called in widened)
            {
                called.Parameters.Add(new ParameterDefinition(module.TypeSystem.Boolean));
            }
            module.Write(path);
        }
    }
}
