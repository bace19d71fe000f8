/*
 * Maps a log entry to the Log table through NHibernate attributes, like BeAtividade but with the
 * message and execution time columns both mapped as nullable.
 */
using System;
using NHibernate.Mapping.Attributes;

namespace NorlaVik.BE
{
    [Class(Table = "Log", NameType = typeof(BeLog), Lazy = true)]
    public class BeLog
    {
        [Id(0, Name = "IdLog", Column = "IdLog"), Generator(1, Class = "identity")]
        public virtual int IdLog { get; set; }

        [Property(Name = "Mensagem", Column = "Mensagem", NotNull = false)]
        public virtual string Mensagem { get; set; }

        /// <summary>
        /// TypeType names DateTime explicitly as the mapped type for this column.
        /// </summary>
        [Property(Name = "DataExecucao", Column = "DataExecucao", TypeType = typeof(DateTime), NotNull = false)]
        public virtual DateTime DataExecucao { get; set; }
    }
}
