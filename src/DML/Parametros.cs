using System;

namespace TELVOVIO.BPOCartao.DML
{
    /// <summary>
    /// Marked [Serializable], unlike the other settings classes in this file, so only this one can
    /// go through binary or other runtime serialization.
    /// </summary>
    [Serializable]
    public class ParametrosCNABGalratorHeaderLote
    {
        public string TipoServico { get; set; }

    }

    /// <summary>
    /// Plain holder for three settings read as strings; no parsing or validation happens here, so
    /// callers convert and check them.
    /// </summary>
    public class ParametrosHistoricos
    {
        public string HfConfirmacao { get; set; }

        public string HfCni { get; set; }

        public string HfExcesso { get; set; }
    }

    /// <summary>
    /// Classe que representa dos parâmetros de um configurações que são pertinentes apenas
    /// ao BOACK de BackDockFidc
    /// </summary>
    public class ParametrosBackDockFidc
    {
        public string DiretorioArquivo { get; set; }
    }

    /// <summary>
    /// Classe que representa dos parâmetros de um configurações que são pertinentes apenas
    /// ao BOACK de CapGlosa
    /// </summary>
    public class ParametrosCapGlosa
    {
        public string HfGlosa { get; set; }
    }


    /// <summary>
    /// Classe que representa dos parâmetros de um configurações que são pertinentes apenas
    /// ao BOACK de CrePercent e Devolução
    /// </summary>
    public class ParametrosBackCreDev
    {   
        public string HfDevolucao { get; set; }
    }

    /// <summary>
    /// Classe que representa dos parâmetros de um configurações que são pertinentes apenas
    /// ao BOACK de RemessaConsignado
    /// </summary>
    public class ParametrosBackRemCons
    {
        public string BritetecSequencialArquivos { get; set; }
    }

    /// <summary>
    /// Classe que representa dos parâmetros de um configurações que são pertinentes apenas
    /// ao BOACK de Consulta no Serpro
    /// </summary>
    public class ParametrosSerpro
    {
        public string URLSerpro { get; set; }
        public string CodigoConsignataria { get; set; }
        public string SenhaConsignataria { get; set; }
    }

    /// <summary>
    /// Classe que representa dos parâmetros de um configurações que são pertinentes apenas
    /// ao BOACK de Rbm
    /// </summary>
    public class ParametrosRbm
    {
        public string UrlRbm { get; set; }
        public string ApiKeyRbm { get; set; }
    }

    /// <summary>
    /// Classe que representa dos parâmetros de um configurações que são pertinentes apenas
    /// ao BOACK Dock
    /// </summary>
    public class ParametrosDock
    {
        public string UrlApi { get; set; }
        public string ApiKeyDock { get; set; }
    }

}
