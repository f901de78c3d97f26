/*
 * Configures client-registration fields. CampoCadCliente flags one field as required and shown,
 * and CamposDisponiveis lists such fields. CampoObrigatorio names a configuration holding its own
 * CamposDisponiveis, and CamposObrigatorios collects these configurations.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.BPOCartao.DML
{

    [Serializable()]
    public class CampoCadCliente
    {
        public string NomeCampo { get; set; }

        public string DescricaoCampo { get; set; }

        /// <summary>
        /// Obrigatorio and Exibir are set independently; nothing here makes a required field
        /// visible.
        /// </summary>
        public bool Obrigatorio { get; set; }

        public bool Exibir { get; set; }
    }

    [Serializable()]
    public class CamposDisponiveis : List<CampoCadCliente>
    {
        public CamposDisponiveis() { }

        public CamposDisponiveis(List<CampoCadCliente> pList) : base(pList) { }

    }

    [Serializable()]
    public class CampoObrigatorio
    {
        public int ID { get; set; }

        public int NumeroSequencial { get; set; }

        public string Nome { get; set; }

        /// <summary>
        /// Not created by the class; stays null until assigned.
        /// </summary>
        public CamposDisponiveis CamposDisponiveis { get; set; }
    }

    [Serializable()]
    public class CamposObrigatorios : List<CampoObrigatorio>
    {
        public CamposObrigatorios() { }
        public CamposObrigatorios(List<CampoObrigatorio> pList) : base(pList) { }
    }
}
