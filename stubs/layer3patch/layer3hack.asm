; STAND-IN for zenraren's Layer 3 Customizer, layer3hack.asm: installs the hack and includes the others. It is not the patch, whose text is not public here:
; it holds the tables and defines that Layer 3 Background Editor reads and writes, in their formats,
; and only the asar syntax that the asar stand-in (stubs/asar) assembles.

lorom
header

; The hack's hook takes the place of the original game's $AC at $008229.
org $008229
	db $5C
	dl Layer3Hook

org $1D8000
incsrc "layer3code.asm"

org $1E8000
incsrc "layer3data.asm"
