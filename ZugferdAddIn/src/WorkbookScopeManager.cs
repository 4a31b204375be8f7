using System.Runtime.InteropServices;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Office.Interop.Excel;

namespace ZugferdAddIn;

/// <summary>
/// Verwaltet pro Arbeitsmappe einen eigenen DI-Scope (aus AddInScope.Container) mit Referenzzählung.
/// </summary>
public static class WorkbookScopeManager
{
    /// <summary>
    /// The ID is stored as a workbook name, so it is saved with the file and the same workbook gets
    /// the same ID when reopened.
    /// </summary>
    private const string WorkbookIdName = "XPferd_WorkbookId";
    private static readonly object _lock = new object();
    /// <summary>
    /// The key is the workbook ID. References counts the open dialogs and windows that must keep
    /// the scope alive.
    /// </summary>
    private static readonly Dictionary<string, (IServiceScope Scope, int References)> _scopes = new();

    /// <summary>
    /// Liefert die ID der Arbeitsmappe; fehlt sie, wird eine neue GUID als ausgeblendeter Name in der Mappe abgelegt.
    /// </summary>
    public static string GetOrSetWorkbookId(this Workbook workbook)
    {
        if (workbook == null)
            return string.Empty;

        lock (_lock)
        {
            try
            {
                // Names.Item throws a COMException when the name is missing, and the catch treats
                // that as "no ID yet". RefersTo comes back as ="…", so Trim strips the = and the
                // quotes: "=\"abc\"" becomes "abc".
                string id = workbook.Names.Item(WorkbookIdName).RefersTo?.ToString().Trim('=', '"');
                if (!string.IsNullOrWhiteSpace(id))
                    return id;
            }
            catch (COMException)
            {
            }

            // Die ID allein soll die Mappe nicht als geändert markieren
            string newId = Guid.NewGuid().ToString();
            // Adding a name marks the workbook as changed. Restoring Saved keeps the ID alone from
            // causing a save prompt on close.
            bool saved = workbook.Saved;
            // The third argument (Visible = false) hides the name from the user.
            workbook.Names.Add(WorkbookIdName, "=\"" + newId + "\"", false);
            workbook.Saved = saved;
            return newId;
        }
    }

    /// <summary>Liefert den Provider der Arbeitsmappe (legt den Scope bei Bedarf an), ohne die Referenzen zu ändern.</summary>
    public static IServiceProvider GetProvider(string workbookId)
    {
        lock (_lock)
        {
            return GetOrCreate(workbookId).Scope.ServiceProvider;
        }
    }

    /// <summary>Liefert den Provider der Arbeitsmappe und erhöht ihre Referenzen.</summary>
    public static IServiceProvider GetProviderAndAddReference(string workbookId)
    {
        lock (_lock)
        {
            var entry = GetOrCreate(workbookId);
            // The tuple is a value, so the entry must be written back; changing the local copy
            // would not update the count.
            _scopes[workbookId] = (entry.Scope, entry.References + 1);
            return entry.Scope.ServiceProvider;
        }
    }

    /// <summary>Verringert die Referenzen; bei null wird der Scope freigegeben.</summary>
    public static void ReleaseReference(string workbookId)
    {
        lock (_lock)
        {
            if (!_scopes.TryGetValue(workbookId, out var entry))
                return;

            // A count of 1 or 0 disposes the scope. A scope created by GetProvider has 0
            // references, so one release disposes it.
            if (entry.References > 1)
                _scopes[workbookId] = (entry.Scope, entry.References - 1);
            else
                DisposeScope(workbookId);
        }
    }

    /// <summary>Gibt den Scope der Arbeitsmappe unabhängig von ihren Referenzen frei (Mappe wird geschlossen).</summary>
    public static void DisposeScope(string workbookId)
    {
        lock (_lock)
        {
            if (_scopes.Remove(workbookId, out var entry))
                entry.Scope.Dispose();
        }
    }

    /// <summary>Gibt alle Scopes frei.</summary>
    public static void DisposeAll()
    {
        lock (_lock)
        {
            // The keys are copied because DisposeScope removes entries while they are being
            // iterated. Re-entering _lock on the same thread is allowed.
            foreach (string workbookId in _scopes.Keys.ToList())
                DisposeScope(workbookId);
        }
    }

    /// <summary>
    /// The caller must hold _lock. New scopes start with 0 references.
    /// </summary>
    private static (IServiceScope Scope, int References) GetOrCreate(string workbookId)
    {
        if (!_scopes.TryGetValue(workbookId, out var entry))
        {
            entry = (AddInScope.Container.CreateScope(), 0);
            _scopes[workbookId] = entry;
        }
        return entry;
    }
}
