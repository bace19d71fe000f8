/*
 * Maps an activity record to the Atividade table through NHibernate attributes, with a
 * database-generated key, a required message and a required execution time.
 */
using System;
using NHibernate.Mapping.Attributes;

namespace NorlaVik.BE
{
    [Class(Table = "Atividade", NameType=typeof(BeAtividade), Lazy = true)]
    public class BeAtividade
    {
        /// <summary>
        /// The identity generator makes the database assign this key on insert, and the members are
        /// virtual so the lazy mapping can proxy them.
        /// </summary>
        [Id(0, Name = "IdAtividade", Column = "IdAtividade"), Generator(1, Class = "identity")]
        public virtual int IdAtividade { get; set; }

        [Property(Name = "Mensagem", Column = "Mensagem", NotNull = true)]
        public virtual string Mensagem { get; set; }

        [Property(Name = "DataExecucao", Column = "DataExecucao", NotNull = true)]
        public virtual DateTime DataExecucao { get; set; }
    }
}
