// Numeric mask for DecimalInput, using the global Inputmask that the host page loads
// (inputmask's dist script). The radix point is whichever of "." and "," is not the group separator.
export function setInputMask(element, groupSeparator, digits) {
    Inputmask({
        alias: "numeric",
        groupSeparator: groupSeparator,
        radixPoint: groupSeparator === "." ? "," : ".",
        digits: digits,
        rightAlign: false
    }).mask(element);
}
