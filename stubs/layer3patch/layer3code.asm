; STAND-IN for zenraren's Layer 3 Customizer, layer3code.asm: the code, here a hook and behavior routines that only return (RTL). It is not the patch, whose text is not public here:
; it holds the tables and defines that Layer 3 Background Editor reads and writes, in their formats,
; and only the asar syntax that the asar stand-in (stubs/asar) assembles.

Layer3Hook:
	db $6B
Behavior0Init:
	db $6B
Behavior0Main:
	db $6B
Behavior1Init:
	db $6B
Behavior1Main:
	db $6B
Behavior2Init:
	db $6B
Behavior2Main:
	db $6B
Behavior3Init:
	db $6B
Behavior3Main:
	db $6B
Behavior4Init:
	db $6B
Behavior4Main:
	db $6B
