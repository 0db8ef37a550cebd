// Replaces the DOTween tweening library: only its namespace, which scripts import and call nothing from.
namespace DG.Tweening { }
