using System;
using System.ComponentModel;

namespace Wellavik.Data.Entity.Base
{
    /// <summary>
    /// Was Save mit einem Eintrag tut; die Formulare nennen dieselben Zustände mit mehreren Namen.
    /// </summary>
    public enum DataActions
    {
        New = 0,
        Add = New,
        Added = New,
        Create = New,
        Update = 1,
        Change = Update,
        Modified = Update,
        Delete = 2,
        Deleted = Delete
    }

    /// <summary>
    /// Basis aller Entitäten; die erste Eigenschaft einer Entität ist ihr Schlüssel.
    /// </summary>
    public abstract class EntityBase : IDisposable
    {
        [Browsable(false)]
        public DataActions State { get; set; }

        public void Dispose() { }
    }
}
