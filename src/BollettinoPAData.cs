/*
 * Holds the fields of one payment slip, plus a fixed sample slip returned by GetExample.
 */
namespace BollettiniPA;

public record BollettinoPAData(string ContoCorrente, string Intestatario, decimal Importo, string Causale, string CodiceAvviso, string EseguitoDa) {
    public static BollettinoPAData GetExample() {
        return new BollettinoPAData("001234567890", "Comune di Forlì", 125.5m, "TARI 2026", "301000000000000012", "Mario Rossi");
    }
}
